/*
 * District-center component that sums or checks a good's stock across the district's enabled
 * public output inventories.
 */
using System.Collections.Generic;
using System.Linq;
using Bindito.Core;
using Timberborn.GameDistricts;
using Timberborn.Goods;
using UnityEngine;

namespace Timberborn.InventorySystem
{
  public class DistrictGoods : MonoBehaviour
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
    /// Counts all stock, reserved or not.
    /// </summary>
    public int AmountInStockInstant(GoodSpecification good) =>
      OutputInventories.Sum(inventory => inventory.AmountInStock(good));

    /// <summary>
    /// True if any single inventory has unreserved stock; amounts from different inventories are
    /// not pooled.
    /// </summary>
    public bool HasUnreservedAmountInStock(GoodSpecification good) =>
      OutputInventories.Any(inventory => inventory.UnreservedAmountInStock(good) > 0);

    /// <summary>
    /// Recomputed on every call, so it reflects inventories enabled or disabled since the last
    /// call.
    /// </summary>
    private IEnumerable<Inventory> OutputInventories =>
      _inventoryService.EnabledInventoriesInDistrict(_districtCenter).Where(inventory => inventory.IsPublicOutput);
  }
}
