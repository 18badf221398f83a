/*
 * Gives callers outside the module the combined statistics, while the implementation stays
 * internal.
 */
using System.Collections.Generic;

namespace Timberborn.GameStatistics
{
    public interface IGameStatisticsService
    {
        IEnumerable<GameStatistic> GetStatistics();
    }
}
