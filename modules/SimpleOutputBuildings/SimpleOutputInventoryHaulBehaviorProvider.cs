/*
 * Offers haulers at most one weighted task, emptying this building's output inventory, and offers
 * nothing while that inventory is disabled or the building is blocked.
 */
using System.Collections.Generic;
using UnityEngine;
using Timberborn.Buildings;
using Timberborn.Emptying;
using Timberborn.Hauling;
using Timberborn.InventorySystem;
using Timberborn.WorkSystem;
using Bindito.Core;

namespace Timberborn.SimpleOutputBuildings
{
  public class SimpleOutputInventoryHaulBehaviorProvider : MonoBehaviour, IHaulBehaviorProvider
  {

    private InventoryFillCalculator _inventoryFillCalculator;

    private EmptyOutputWorkplaceBehavior _emptyOutputWorkplaceBehavior;

    private BlockableBuilding _blockableBuilding;

    private Inventory _inventory;

    [Inject]
    public void InjectDependencies(InventoryFillCalculator inventoryFillCalculator)
    {
      this._inventoryFillCalculator = inventoryFillCalculator;
    }

    private void Awake()
    {
      this._emptyOutputWorkplaceBehavior = this.GetComponent<EmptyOutputWorkplaceBehavior>();
      this._blockableBuilding = this.GetComponent<BlockableBuilding>();
      // Reads the Inventory from SimpleOutputInventory and caches it, so that inventory must
      // already be assigned when this Awake runs, or the cached reference stays null.
      this._inventory = this.GetComponent<SimpleOutputInventory>().Inventory;
    }

    public IEnumerable<WeightedBehavior> GetWeightedBehaviors()
    {
      // Yields zero or one behavior; the in-stock output fill percentage becomes its weight.
      if (this._inventory.enabled && this._blockableBuilding.IsUnblocked)
      {
        float inStockOutputFillPercentage = this._inventoryFillCalculator.GetInStockOutputFillPercentage(this._inventory);
        yield return new WeightedBehavior(inStockOutputFillPercentage, this._emptyOutputWorkplaceBehavior);
      }
    }
  }
}
