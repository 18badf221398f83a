/*
 * Keeps a running total of beaver-days and reports it as a playful length of teeth grown. At each
 * nighttime start it adds the current beaver population to the total. Load restores the total from
 * the save when present and registers for events at once, while Save writes it back. GetStatistics
 * converts the total to centimetres only when asked.
 */
using System.Collections.Generic;
using Timberborn.Characters;
using Timberborn.Localization;
using Timberborn.Persistence;
using Timberborn.SingletonSystem;
using Timberborn.TimeSystem;
using UnityEngine;

namespace Timberborn.GameStatistics
{
    internal class FunGameStatistics : ISaveableSingleton, ILoadableSingleton
    {
        private static readonly string LengthOfTeethGrownLocKey = "GameStatistics.LengthOfTeethGrown";

        private static readonly SingletonKey FunGameStatisticsKey = new("FunGameStatistics");

        private static readonly PropertyKey<int> BeaverDaysKey = new("BeaverDays");

        private readonly ISingletonLoader _singletonLoader;

        private readonly GlobalPopulation _globalPopulation;

        private readonly ILoc _loc;

        private readonly EventBus _eventBus;

        private int _beaverDays;

        public FunGameStatistics(ISingletonLoader singletonLoader, GlobalPopulation globalPopulation, ILoc loc, EventBus eventBus)
        {
            _singletonLoader = singletonLoader;
            _globalPopulation = globalPopulation;
            _loc = loc;
            _eventBus = eventBus;
        }

        public void Load()
        {
            if (_singletonLoader.HasSingleton(FunGameStatisticsKey))
            {
                var objectLoader = _singletonLoader.GetSingleton(FunGameStatisticsKey);
                _beaverDays = objectLoader.Get(BeaverDaysKey);
            }
            // Registration happens here in Load, not in a PostLoad step, so the night handler is
            // active as soon as loading finishes.
            _eventBus.Register(this);
        }

        public void Save(ISingletonSaver singletonSaver)
        {
            var singleton = singletonSaver.GetSingleton(FunGameStatisticsKey);
            singleton.Set(BeaverDaysKey, _beaverDays);
        }

        [OnEvent]
        public void OnNighttimeStart(NighttimeStartEvent nightTimeStartEvent)
        {
            // Each night adds the whole living population, so 10 beavers over 3 nights adds up to
            // 30 beaver-days.
            _beaverDays += _globalPopulation.NumberOfBeavers;
        }

        public IEnumerable<GameStatistic> GetStatistics()
        {
            string label = _loc.T(LengthOfTeethGrownLocKey);
            
            // The value is a preformatted string with its unit rather than a bare integer.
            yield return new GameStatistic(label, $"{LengthOfTeethGrownInCm()} cm");
        }

        private int LengthOfTeethGrownInCm()
        {
            // Half a centimetre per beaver-day, rounded down: 31 beaver-days gives 15.5, which
            // floors to 15 cm.
            return Mathf.FloorToInt(_beaverDays * 0.5f);
        }
    }
}
