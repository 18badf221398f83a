/*
 * Adds one tick interval to PlayTime on each tick, so it measures ticked game time rather than
 * wall-clock time, and frames that produce no tick add nothing. The value survives save and load
 * under its own singleton key.
 */
using Timberborn.Persistence;
using Timberborn.SingletonSystem;
using Timberborn.TickSystem;

namespace Timberborn.TimeSystem
{
  /// <summary>
  /// Seconds of game time played, counted in ticks and kept in the save, so saved timestamps
  /// stay comparable after loading.
  /// </summary>
  public class PlayTimeService : ITickableSingleton, ISaveableSingleton, ILoadableSingleton
  {
    private static readonly SingletonKey PlayTimeServiceKey = new("PlayTimeService");
    private static readonly PropertyKey<float> PlayTimeKey = new("PlayTime");

    private readonly TickerConfiguration _tickerConfiguration;
    private readonly ISingletonLoader _singletonLoader;

    public float PlayTime { get; private set; }

    public PlayTimeService(TickerConfiguration tickerConfiguration, ISingletonLoader singletonLoader)
    {
      _tickerConfiguration = tickerConfiguration;
      _singletonLoader = singletonLoader;
    }

    public void Load()
    {
      // Without a saved value, PlayTime stays 0.
      if (_singletonLoader.HasSingleton(PlayTimeServiceKey))
      {
        PlayTime = _singletonLoader.GetSingleton(PlayTimeServiceKey).Get(PlayTimeKey);
      }
    }

    public void Save(ISingletonSaver singletonSaver) =>
      singletonSaver.GetSingleton(PlayTimeServiceKey).Set(PlayTimeKey, PlayTime);

    /// <summary>
    /// With the 0.1 second interval, 600 ticks give 60 seconds.
    /// </summary>
    public void Tick() => PlayTime += _tickerConfiguration.TickIntervalInSeconds;
  }
}
