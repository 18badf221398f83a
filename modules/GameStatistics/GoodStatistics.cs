/*
 * Keeps per-good totals of what was gathered from cut trees, gathered plants and ruins, and of
 * what workshops produced, including science. Event handlers add amounts into two dictionaries
 * keyed by good id. Load restores them from lists of named floats and registers the handlers, and
 * Save writes them back. GetStatistics reports only a few chosen goods. It also derives "used"
 * amounts by subtracting current global stock, or current science points, from the recorded
 * totals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Timberborn.Core;
using Timberborn.Cutting;
using Timberborn.Goods;
using Timberborn.Gathering;
using Timberborn.Localization;
using Timberborn.Persistence;
using Timberborn.ResourceCountingSystem;
using Timberborn.Ruins;
using Timberborn.ScienceSystem;
using Timberborn.SingletonSystem;
using Timberborn.Workshops;
using UnityEngine;

namespace Timberborn.GameStatistics
{
    internal class GoodStatistics : ISaveableSingleton, ILoadableSingleton
    {
        /// <summary>
        /// Goods reported as plain gathered or produced totals.
        /// </summary>
        private static readonly string[] InterestingAcquiredGoods = new[]
        {
            "Plank"
        };
        
        /// <summary>
        /// Goods reported as an amount used or consumed, which is the recorded total minus what is
        /// currently in stock.
        /// </summary>
        private static readonly string[] InterestingUsedGoods = new[]
        {
            "Log", 
            "Water",
            "Carrot"
        };

        /// <summary>
        /// A made-up good id under which produced science is counted in _produced alongside real
        /// goods.
        /// </summary>
        private static readonly string ScienceKey = "Science";

        private static readonly string ScienceLocKey = "TopBar.Science";

        private static readonly string GatheredLocKey = "GameStatistics.Gathered";
        
        private static readonly string ProducedLocKey = "GameStatistics.Produced";
        
        private static readonly string UsedLocKey = "GameStatistics.Used";
        
        private static readonly string ConsumedLocKey = "GameStatistics.Consumed";
        
        private static readonly SingletonKey GoodStatisticsKey = new("GoodStatistics");
        
        /// <summary>
        /// The lists are stored as NamedFloat entries; LoadValues rounds them back to integers.
        /// </summary>
        private static readonly ListKey<NamedFloat> GatheredKey = new("Gathered");
        
        private static readonly ListKey<NamedFloat> ProducedKey = new("Produced");

        private readonly ISingletonLoader _singletonLoader;
        
        private readonly EventBus _eventBus;

        private readonly ILoc _loc;

        private readonly ResourceCountingService _resourceCountingService;

        private readonly ScienceService _scienceService;
        
        private readonly IGoodService _goodService;

        private readonly Dictionary<string, int> _gathered = new();

        private readonly Dictionary<string, int> _produced = new();

        public GoodStatistics(ISingletonLoader singletonLoader, EventBus eventBus, ILoc loc, ResourceCountingService resourceCountingService, ScienceService scienceService, IGoodService goodService)
        {
            _singletonLoader = singletonLoader;
            _eventBus = eventBus;
            _loc = loc;
            _resourceCountingService = resourceCountingService;
            _scienceService = scienceService;
            _goodService = goodService;
        }
        
        public void Load()
        {
            if (_singletonLoader.HasSingleton(GoodStatisticsKey))
            {
                var objectLoader = _singletonLoader.GetSingleton(GoodStatisticsKey);
                
                LoadValues(_gathered, objectLoader.Get(GatheredKey));
                
                // A save lacking a Produced list has its production totals read from a list named
                // Crafted instead.
                if (objectLoader.Has(ProducedKey))
                {
                    LoadValues(_produced, objectLoader.Get(ProducedKey));
                }
                else
                {
                    LoadValues(_produced,objectLoader.Get(new ListKey<NamedFloat>("Crafted")));
                }
            }
            _eventBus.Register(this);
        }

        public void Save(ISingletonSaver singletonSaver)
        {
            var objectSaver = singletonSaver.GetSingleton(GoodStatisticsKey);
            // Each integer count is widened to a NamedFloat so it fits the list format the loader
            // reads back.
            var gatheredValues = _gathered.Select(pair => new NamedFloat(pair.Key, pair.Value)).ToList();
            var producedValues = _produced.Select(pair => new NamedFloat(pair.Key, pair.Value)).ToList();
            objectSaver.Set(GatheredKey, gatheredValues);
            objectSaver.Set(ProducedKey, producedValues);
        }
        
        public IEnumerable<GameStatistic> GetStatistics()
        {
            // A good id that is in both interesting lists yields two entries here, one gathered
            // and one used.
            foreach ((var key, var value) in _gathered)
            {
                if (AcquiredGoodIsInteresting(key))
                {
                    yield return CreateGoodStatistic(GatheredLocKey, key, value);
                }
                if (UsedGoodIsInteresting(key))
                {
                    yield return CreateUsedGoodStatistic(key, value);
                }
            }

            foreach ((var key, var value) in _produced)
            {
                if (key == ScienceKey)
                {
                    string localizedScienceText = _loc.T(ScienceLocKey);
                    // Used science is the total produced minus the points held now: 500 produced
                    // with 120 left reports 380 used. The continue keeps the Science id away from
                    // the good lookups below.
                    int usedScience = value - _scienceService.SciencePoints;
                    yield return new GameStatistic(_loc.T(UsedLocKey, localizedScienceText), usedScience);
                    continue;
                }
                if (AcquiredGoodIsInteresting(key))
                {
                    yield return CreateGoodStatistic(ProducedLocKey, key, value);
                }
                if (UsedGoodIsInteresting(key))
                {
                    yield return CreateUsedGoodStatistic(key, value);
                }
            }
        }

        private static bool AcquiredGoodIsInteresting(string goodId)
        {
            return InterestingAcquiredGoods.Contains(goodId);
        }
        
        private static bool UsedGoodIsInteresting(string goodId)
        {
            return InterestingUsedGoods.Contains(goodId);
        }

        private GameStatistic CreateGoodStatistic(string locKey, string goodId, int goodAmount)
        {
            var goodSpecification = _goodService.GetGood(goodId);
            string goodName = _loc.T(goodSpecification.PluralDisplayNameLocKey);
            return new GameStatistic(_loc.T(locKey, goodName), goodAmount);
        }
        
        private GameStatistic CreateUsedGoodStatistic(string goodId, int goodAmount)
        {
            var goodSpecification = _goodService.GetGood(goodId);
            // For example, 300 logs gathered with 80 in stock across the settlement gives 220 logs
            // reported as used.
            int usedGoodAmount = goodAmount - _resourceCountingService.GetGlobalAmount(goodSpecification);

            // Goods with consumption effects are labelled consumed, and all others used.
            string locKey = goodSpecification.HasConsumptionEffects ? ConsumedLocKey : UsedLocKey;
            
            return CreateGoodStatistic(locKey, goodId, usedGoodAmount);
        }

        private static void IncreaseCounter(GoodAmount yield, IDictionary<string, int> counter)
        {
            IncreaseCounter(yield.GoodSpecification.Id, yield.Amount, counter);
        }
        
        private static void IncreaseCounter(string key, int amount, IDictionary<string, int> counter)
        {
            // Seeds a missing key with zero so that the += below works on a good's first
            // occurrence.
            if (!counter.ContainsKey(key))
            {
                counter[key] = 0;
            }
            counter[key] += amount;
        }

        
        private static void LoadValues(IDictionary<string, int> counter, IEnumerable<NamedFloat> values)
        {
            foreach (var namedFloat in values)
            {
                // Assignment rather than addition, so a repeated name keeps its last value; a
                // stored 12.6 becomes 13.
                counter[namedFloat.Name] = Mathf.RoundToInt(namedFloat.Value);
            }
        }
        
        [OnEvent]
        public void OnCuttableCut(CuttableCutEvent cuttableCutEvent)
        {
            // Yields from cut objects count as gathered, the same bucket as plant gathering and
            // ruin scavenging.
            IncreaseCounter(cuttableCutEvent.Cuttable.Yield, _gathered);
        }

        [OnEvent]
        public void OnGatherableGathered(GatherableGatheredEvent gatherableGatheredEvent)
        {
            IncreaseCounter(gatherableGatheredEvent.Gatherable.Yield, _gathered);
        }

        [OnEvent]
        public void OnRuinYieldDecreased(RuinYieldDecreasedEvent ruinYieldDecreasedEvent)
        {
            // The amount taken from a ruin counts as gathered.
            IncreaseCounter(ruinYieldDecreasedEvent.DecreasedAmount, _gathered);
        }

        [OnEvent]
        public void OnGoodProduced(GoodProducedEvent goodProduced)
        {
            foreach (var produced in goodProduced.ProducedGoods)
            {
                IncreaseCounter(produced, _produced);
            }
            // Science is added on every production event, even when it is zero, so the Science
            // entry appears after the first produced good.
            IncreaseCounter(ScienceKey, goodProduced.ProducedScience, _produced);
        }
    }
}
