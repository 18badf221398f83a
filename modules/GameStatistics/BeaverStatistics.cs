/*
 * Counts beaver births and deaths for the statistics list and keeps both counts in the save. Load
 * restores the counts when the save holds them. PostLoad then registers with the event bus, so
 * each birth or death event adds one. Save writes the counts back under the same keys, and
 * GetStatistics turns them into localized label and value pairs.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Timberborn.Localization;
using Timberborn.MortalSystem;
using Timberborn.Persistence;
using Timberborn.Reproduction;
using Timberborn.SingletonSystem;

namespace Timberborn.GameStatistics
{
    internal class BeaverStatistics : ISaveableSingleton, ILoadableSingleton, IPostLoadableSingleton
    {
        private static readonly string BornLocKey = "GameStatistics.BeaversBorn";

        private static readonly string DiedLocKey = "GameStatistics.BeaversDied";

        private static readonly SingletonKey BeaverStatisticsKey = new("BeaverStatistics");

        private static readonly PropertyKey<int> BirthCountKey = new("BirthCount");

        private static readonly PropertyKey<int> DeathCountKey = new("DeathCount");

        private readonly ISingletonLoader _singletonLoader;

        private readonly EventBus _eventBus;

        private readonly ILoc _loc;

        private int _birthCount;

        private int _deathCount;

        public BeaverStatistics(ISingletonLoader singletonLoader, EventBus eventBus, ILoc loc)
        {
            _singletonLoader = singletonLoader;
            _eventBus = eventBus;
            _loc = loc;
        }


        public void Load()
        {
            // A save without this singleton leaves both counters at their default of zero.
            if (_singletonLoader.HasSingleton(BeaverStatisticsKey))
            {
                IObjectLoader objectLoader = _singletonLoader.GetSingleton(BeaverStatisticsKey);
                _birthCount = objectLoader.Get(BirthCountKey);
                _deathCount = objectLoader.Get(DeathCountKey);
            }
        }

        public void PostLoad()
        {
            // Subscribes the two OnEvent handlers below; without this call no births or deaths are
            // counted.
            _eventBus.Register(this);
        }

        public void Save(ISingletonSaver singletonSaver)
        {
            IObjectSaver singleton = singletonSaver.GetSingleton(BeaverStatisticsKey);
            singleton.Set(BirthCountKey, _birthCount);
            singleton.Set(DeathCountKey, _deathCount);
        }

        public IEnumerable<GameStatistic> GetStatistics()
        {
            // Births come first and deaths second, each labelled through localization and carrying
            // the running total.
            yield return new GameStatistic(_loc.T(BornLocKey), _birthCount);
            yield return new GameStatistic(_loc.T(DiedLocKey), _deathCount);
        }

        [OnEvent]
        public void OnBeaverBorn(BeaverBornEvent beaverBornEvent)
        {
            // The event's contents are not read; each event adds exactly one.
            _birthCount++;
        }

        [OnEvent]
        public void OnBeaverDied(BeaverDiedEvent beaverDiedEvent)
        {
            _deathCount++;
        }
    }
}
