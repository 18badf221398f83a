/*
 * Keeps per-good totals rebuilt from a set of inventories: UpdateResources clears the dictionary
 * and refills it from a grouping query, and GetResource reads it, returning 0 for any good missing
 * from the last update.
 */
using System.Collections.Generic;
using System.Linq;
using Timberborn.Goods;
using Timberborn.InventorySystem;

namespace Timberborn.ResourceCountingSystem
{
    class ResourceCounter
    {
        readonly Dictionary<GoodSpecification, int> _resources = new Dictionary<GoodSpecification, int>();

        public void UpdateResources(IEnumerable<Inventory> inventories)
        {
            // Clearing first lets goods that left stock read 0 instead of keeping a stale total.
            _resources.Clear();
            foreach (GoodAmount good in GetResourcesInInventories(inventories))
            {
                _resources[good.GoodSpecification] = good.Amount;
            }
        }

        public int GetResource(GoodSpecification goodSpecification)
        {
            return !_resources.TryGetValue(goodSpecification, out int amount) ? 0 : amount;
        }

        static IEnumerable<GoodAmount> GetResourcesInInventories(IEnumerable<Inventory> inventories)
        {
            // Stock counts only when its good is one of that inventory's output goods; for
            // example, two inventories holding 3 and 5 of one output good give 8.
            return from inventory in inventories
                   from good in inventory.Stock
                   where inventory.OutputGoods.Contains(good.GoodSpecification)
                   group good by good.GoodSpecification into grouping
                   select new GoodAmount(grouping.Key, grouping.Sum(good => good.Amount));
        }
    }
}
