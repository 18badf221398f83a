/*
 * District-center component that finds the nearest enabled inventory in its own district able to
 * supply or accept a good. Both searches filter the district's enabled inventories, then pick the
 * one with the smallest straight-line distance to a given position. Null means no inventory
 * qualifies.
 */
using System.Collections.Generic;
using System.Linq;
using Bindito.Core;
using Timberborn.GameDistricts;
using Timberborn.Goods;
using Timberborn.Navigation;
using UnityEngine;

namespace Timberborn.InventorySystem
{
  public class ClosestInventoryPicker : MonoBehaviour
  {
    private InventoryService _inventoryService;
    private DistrictCenter _districtCenter;

    [Inject]
    public void InjectDependencies(InventoryService inventoryService)
    {
      _inventoryService = inventoryService;
    }

    private void Awake()
    {
      _districtCenter = GetComponent<DistrictCenter>();
    }

    /// <summary>
    /// Only public outputs that hold unreserved stock of the good and pass the filter qualify;
    /// distance is measured from the accessible's transform.
    /// </summary>
    public Inventory ClosestInventoryWithStock(Accessible accessible, GoodSpecification good,
                                               IInventoryFilter inventoryFilter) =>
      Closest(accessible.transform.position, DistrictInventories.Where(inventory =>
        inventory.IsPublicOutput
        && inventory.UnreservedAmountInStock(good) > 0
        && inventoryFilter.InventoryIsAcceptable(inventory)));

    /// <summary>
    /// Excludes the giver itself, so a good is never sent back into the inventory it comes from.
    /// </summary>
    public Inventory ClosestInventoryWithCapacity(Inventory giver, GoodSpecification good) =>
      Closest(giver.transform.position, DistrictInventories.Where(inventory =>
        inventory.IsPublicInput
        && inventory != giver
        && inventory.UnreservedCapacity(good) > 0));

    private IEnumerable<Inventory> DistrictInventories => _inventoryService.EnabledInventoriesInDistrict(_districtCenter);

    /// <summary>
    /// Sorts all candidates by Euclidean distance. OrderBy is stable, so ties keep the district
    /// list order.
    /// </summary>
    private static Inventory Closest(Vector3 position, IEnumerable<Inventory> inventories) =>
      inventories.OrderBy(inventory => Vector3.Distance(position, inventory.transform.position)).FirstOrDefault();
  }
}
