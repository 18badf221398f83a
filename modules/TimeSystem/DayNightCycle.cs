/*
 * Tracks game time as a fractional day count and posts NighttimeStartEvent when a night begins.
 * Each tick adds one tick interval measured in days. The value is saved and restored, and it
 * starts at 0 when there is no save.
 */
using Timberborn.Persistence;
using Timberborn.SingletonSystem;
using Timberborn.TickSystem;
using UnityEngine;

namespace Timberborn.TimeSystem
{
  public class DayNightCycle : ITickableSingleton, ISaveableSingleton, ILoadableSingleton
  {
    private static readonly float DayLengthInSeconds = 24f;
    private static readonly float NighttimeStart = 0.75f;
    private static readonly SingletonKey DayNightCycleKey = new("DayNightCycle");
    private static readonly PropertyKey<float> PartialDayNumberKey = new("PartialDayNumber");

    private readonly TickerConfiguration _tickerConfiguration;
    private readonly ISingletonLoader _singletonLoader;
    private readonly EventBus _eventBus;
    private float _partialDayNumber;

    public DayNightCycle(TickerConfiguration tickerConfiguration, ISingletonLoader singletonLoader, EventBus eventBus)
    {
      _tickerConfiguration = tickerConfiguration;
      _singletonLoader = singletonLoader;
      _eventBus = eventBus;
    }

    /// <summary>
    /// With a 0.1 second tick and 24 second days, this is 0.1 / 24, about 0.0042 days per tick.
    /// </summary>
    public float FixedDeltaTimeInDays => _tickerConfiguration.TickIntervalInSeconds / DayLengthInSeconds;

    public void Load()
    {
      if (_singletonLoader.HasSingleton(DayNightCycleKey))
      {
        _partialDayNumber = _singletonLoader.GetSingleton(DayNightCycleKey).Get(PartialDayNumberKey);
      }
    }

    public void Save(ISingletonSaver singletonSaver) =>
      singletonSaver.GetSingleton(DayNightCycleKey).Set(PartialDayNumberKey, _partialDayNumber);

    public void Tick()
    {
      // Comparing the counts before and after the step posts the event exactly once each time a
      // night start is crossed.
      int nightsBefore = NightsStarted();
      _partialDayNumber += FixedDeltaTimeInDays;
      if (NightsStarted() > nightsBefore)
      {
        _eventBus.Post(new NighttimeStartEvent());
      }
    }

    /// <summary>
    /// Counts the night starts passed, each at 0.75 of a day: 0 gives -1, 0.75 gives 0, and 1.75
    /// gives 1.
    /// </summary>
    private int NightsStarted() => Mathf.FloorToInt(_partialDayNumber - NighttimeStart);
  }
}
