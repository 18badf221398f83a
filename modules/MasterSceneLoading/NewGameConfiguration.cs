/*
 * Immutable settings for a new game: min-max ranges for the durations of temperate weather and
 * drought, plus a handicap multiplier and a handicap cycle count.
 */
using Timberborn.Common;

namespace Timberborn.MasterSceneLoading
{
  public class NewGameConfiguration
  {
    public MinMax<int> TemperateWeatherDuration { get; }
    public MinMax<int> DroughtDuration { get; }
    public float HandicapMultiplier { get; }
    public int HandicapCycles { get; }

    public NewGameConfiguration(MinMax<int> temperateWeatherDuration, MinMax<int> droughtDuration,
                                float handicapMultiplier, int handicapCycles)
    {
      TemperateWeatherDuration = temperateWeatherDuration;
      DroughtDuration = droughtDuration;
      HandicapMultiplier = handicapMultiplier;
      HandicapCycles = handicapCycles;
    }
  }
}
