/*
 * Joins the statistic sources into one sequence behind IGameStatisticsService. Each source keeps
 * and persists its own counters, and this class only asks each of them for its entries.
 */
using System.Collections.Generic;
using System.Linq;

namespace Timberborn.GameStatistics
{
    internal class GameStatisticsService : IGameStatisticsService
    {
        private readonly BeaverStatistics _beaverStatistics;

        private readonly NaturalResourceStatistics _naturalResourceStatistics;

        private readonly GoodStatistics _goodStatistics;

        private readonly FunGameStatistics _funGameStatistics;

        public GameStatisticsService(BeaverStatistics beaverStatistics, NaturalResourceStatistics naturalResourceStatistics, GoodStatistics goodStatistics, FunGameStatistics funGameStatistics)
        {
            _beaverStatistics = beaverStatistics;
            _naturalResourceStatistics = naturalResourceStatistics;
            _goodStatistics = goodStatistics;
            _funGameStatistics = funGameStatistics;
        }

        public IEnumerable<GameStatistic> GetStatistics()
        {
            // The order is beavers, goods, natural resources, then fun statistics. Concat is lazy,
            // so each source's iterator runs, and reads its counters as they are at that moment,
            // only when the result is enumerated.
            return _beaverStatistics.GetStatistics()
                .Concat(_goodStatistics.GetStatistics())
                .Concat(_naturalResourceStatistics.GetStatistics())
                .Concat(_funGameStatistics.GetStatistics());
        }
    }
}
