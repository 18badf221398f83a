/*
 * Tracks the inventories that are currently enabled and answers queries over them. Add ignores an
 * inventory that is already present and Remove ignores one that is absent, so each inventory
 * appears at most once. The queries are lazy and read the list only when they are enumerated.
 */
using System.Collections.Generic;
using System.Linq;
using Timberborn.GameDistricts;

namespace Timberborn.InventorySystem
{
  public class InventoryService
  {
    private readonly List<Inventory> _enabledInventories = new();

    public IEnumerable<Inventory> AllPublicOutputInventories() =>
      _enabledInventories.Where(inventory => inventory.IsPublicOutput);

    internal IEnumerable<Inventory> EnabledInventoriesInDistrict(DistrictCenter districtCenter) =>
      _enabledInventories.Where(inventory => IsInDistrict(inventory, districtCenter));

    internal void Add(Inventory inventory)
    {
      if (!_enabledInventories.Contains(inventory))
      {
        _enabledInventories.Add(inventory);
      }
    }

    internal void Remove(Inventory inventory)
    {
      _enabledInventories.Remove(inventory);
    }

    private static bool IsInDistrict(Inventory inventory, DistrictCenter districtCenter)
    {
      DistrictBuilding districtBuilding = inventory.GetComponent<DistrictBuilding>();
      // An inventory without a DistrictBuilding component never counts as being in any district.
      return districtBuilding && districtBuilding.InstantDistrict == districtCenter;
    }
  }
}
