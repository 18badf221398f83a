/*
 * Holds the tick interval in seconds, fixed once at construction.
 */
namespace Timberborn.TickSystem
{
  public class TickerConfiguration
  {
    public float TickIntervalInSeconds { get; }

    public TickerConfiguration(float tickIntervalInSeconds)
    {
      TickIntervalInSeconds = tickIntervalInSeconds;
    }
  }
}
