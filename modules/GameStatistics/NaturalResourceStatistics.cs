/*
 * Counts crops planted and trees cut for the statistics list and keeps both counts in the save.
 * Load restores the counters when the save holds them. PostLoad then registers with the event bus,
 * and two handlers filter creation and cut events before adding one. Save writes both counters
 * back, and GetStatistics yields them as localized label and value pairs.
 */
using System.Collections.Generic;
using Timberborn.Cutting;
using Timberborn.Forestry;
using Timberborn.Fields;
using Timberborn.Localization;
using Timberborn.NaturalResources;
using Timberborn.Persistence;
using Timberborn.SingletonSystem;
using UnityEngine;

namespace Timberborn.GameStatistics
{
    internal class NaturalResourceStatistics : ISaveableSingleton, ILoadableSingleton, IPostLoadableSingleton
    {
        private static readonly string CropsPlantedLocKey = "GameStatistics.CropsPlanted";

        private static readonly string TreesCutLocKey = "GameStatistics.TreesCut";
        
        private static readonly SingletonKey NaturalResourceStatisticsKey = new("NaturalResourceStatistics");

        private static readonly PropertyKey<int> CropsPlantedKey = new("CropsPlanted");
        
        private static readonly PropertyKey<int> TreesCutKey = new("TreesCut");


        private readonly ISingletonLoader _singletonLoader;

        private readonly EventBus _eventBus;

        private readonly ILoc _loc;

        private int _cropsPlanted;
        
        private int _treesCut;

        public NaturalResourceStatistics(ISingletonLoader singletonLoader, EventBus eventBus, ILoc loc)
        {
            _singletonLoader = singletonLoader;
            _eventBus = eventBus;
            _loc = loc;
        }

        public void Load()
        {
            if (_singletonLoader.HasSingleton(NaturalResourceStatisticsKey))
            {
                var singleton = _singletonLoader.GetSingleton(NaturalResourceStatisticsKey);
                // Both counters are restored only when CropsPlanted is present, so a singleton
                // without that property leaves crops and trees both at zero.
                if (singleton.Has(CropsPlantedKey))
                {
                    _cropsPlanted = singleton.Get(CropsPlantedKey);
                    _treesCut = singleton.Get(TreesCutKey);
                }
            }
        }

        public void Save(ISingletonSaver singletonSaver)
        {
            var objectSaver = singletonSaver.GetSingleton(NaturalResourceStatisticsKey);
            objectSaver.Set(CropsPlantedKey, _cropsPlanted);
            objectSaver.Set(TreesCutKey, _treesCut);
        }

        public void PostLoad()
        {
            // Subscribes the two OnEvent handlers below; until this runs, no planting or cutting
            // is counted.
            _eventBus.Register(this);
        }

        public IEnumerable<GameStatistic> GetStatistics()
        {
            yield return new GameStatistic(_loc.T(CropsPlantedLocKey), _cropsPlanted);
            yield return new GameStatistic(_loc.T(TreesCutLocKey), _treesCut);
        }

        [OnEvent]
        public void OnNaturalResourceCreated(NaturalResourceCreatedEvent naturalResourceCreatedEvent)
        {
            // Only resources that were planted and carry a Crop component count. Anything created
            // without planting, or planted without a Crop component, is skipped.
            if (naturalResourceCreatedEvent.Planted && naturalResourceCreatedEvent.NaturalResource.GetComponent<Crop>())
            {
                _cropsPlanted++;
            }
        }
        
        [OnEvent]
        public void OnCuttableCut(CuttableCutEvent cuttableCutEvent)
        {
            // Only cuttables with a TreeComponent count here. The same cut event also adds the
            // tree's yield to the gathered totals in GoodStatistics.
            if (cuttableCutEvent.Cuttable.GetComponent<TreeComponent>())
            {
                _treesCut++;
            }
        }
    }
}
