/*
 * Keeps two good-count snapshots: one over all public output inventories and one over only those
 * in the selected district. Callers read amounts per good. Every tick refreshes both. Post-load
 * and the new-game event refresh only the global snapshot. SwitchDistrict changes the district and
 * rebuilds its totals at once. PostLoad registers the instance on the event bus, which is how
 * OnNewGameInitialized gets delivered.
 */
using System.Collections.Generic;
using System.Linq;
using Bindito.Core;
using Timberborn.Common;
using Timberborn.Goods;
using Timberborn.InventorySystem;
using Timberborn.SingletonSystem;
using Timberborn.GameDistricts;
using Timberborn.TickSystem;
using UnityEngine;

namespace Timberborn.ResourceCountingSystem
{
    public class ResourceCountingService : ITickableSingleton, IPostLoadableSingleton
    {
        readonly ResourceCounter _globalResourceCounter = new ResourceCounter();
        readonly ResourceCounter _districtResourceCounter = new ResourceCounter();
        InventoryService _inventoryService;
        EventBus _eventBus;
        /// <summary>
        /// Stays null until SwitchDistrict sets it; each inventory's district is compared against
        /// it.
        /// </summary>
        DistrictCenter _districtCenter;

        [Inject]
        public void InjectDependencies(InventoryService inventoryService, EventBus eventBus)
        {
            _inventoryService = inventoryService;
            _eventBus = eventBus;
        }

        public void Tick()
        {
            UpdateGlobalResources();
            UpdateDistrictResources();
        }

        public void PostLoad()
        {
            UpdateGlobalResources();
            // Registration comes after the first global count, so event handlers only run once the
            // dependencies are injected.
            _eventBus.Register(this);
        }

        [OnEvent]
        public void OnNewGameInitialized(NewGameInitializedEvent newGameInitializedEvent)
        {
            UpdateGlobalResources();
        }

        public void SwitchDistrict(DistrictCenter districtCenter)
        {
            _districtCenter = districtCenter;
            // Rebuilding here lets GetDistrictAmount reflect the new district before the next
            // tick.
            UpdateDistrictResources();
        }

        public int GetGlobalAmount(GoodSpecification goodSpecification)
        {
            return _globalResourceCounter.GetResource(goodSpecification);
        }

        public int GetDistrictAmount(GoodSpecification goodSpecification)
        {
            return _districtResourceCounter.GetResource(goodSpecification);
        }

        void UpdateGlobalResources()
        {
            _globalResourceCounter.UpdateResources(_inventoryService.AllPublicOutputInventories());
        }

        void UpdateDistrictResources()
        {
            // While SwitchDistrict supplies no district, the district totals are empty and read 0
            // for every good.
            if (_districtCenter)
            {
                // Same source as the global count, narrowed to inventories whose building belongs
                // to the selected district.
                IEnumerable<Inventory> inventories = _inventoryService.AllPublicOutputInventories().Where(InventoryIsInDistrict);
                _districtResourceCounter.UpdateResources(inventories);
            }
            else
            {
                _districtResourceCounter.UpdateResources(Enumerable.Empty<Inventory>());
            }
        }

        bool InventoryIsInDistrict(Inventory inventory)
        {
            // Compares the building's instant district by reference; inventories in any other
            // district are left out.
            return inventory.GetComponent<DistrictBuilding>().InstantDistrict == _districtCenter;
        }
    }
}
