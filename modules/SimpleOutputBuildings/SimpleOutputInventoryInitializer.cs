/*
 * Sets up the Inventory decorator paired with each SimpleOutputInventory. It computes the total
 * capacity, marks the inventory as having public output, and allows every known good to be taken
 * up to the per-good Capacity. It then builds the inventory and hands it to the subject.
 */
using System.Linq;
using Timberborn.TemplateSystem;
using Timberborn.InventorySystem;
using Timberborn.Goods;

namespace Timberborn.SimpleOutputBuildings
{
  internal class SimpleOutputInventoryInitializer : IDedicatedDecoratorInitializer<Inventory, SimpleOutputInventory>
  {

    private static readonly string InventoryComponentName = "SimpleOutputInventory";

    private readonly IGoodService _goodService;

    public SimpleOutputInventoryInitializer(IGoodService goodService) => this._goodService = goodService;

    public void Initialize(Inventory decorator, SimpleOutputInventory subject)
    {
      InventoryInitializer inventoryInitializer = new InventoryInitializer(this._goodService, decorator, this.CalculateTotalCapacity(subject), SimpleOutputInventoryInitializer.InventoryComponentName);
      inventoryInitializer.HasPublicOutput();
      this.AllowEveryGoodAsTakeable(inventoryInitializer, subject.Capacity);
      inventoryInitializer.Initialize();
      // The subject only receives the inventory after initialization has finished.
      subject.InitializeInventory(decorator);
    }

    private int CalculateTotalCapacity(SimpleOutputInventory simpleOutputInventory)
    {
      // With AssignSuchCapacityToEveryGood set, a Capacity of 10 and 5 goods gives a total of 50;
      // otherwise the total is just Capacity, shared by all goods.
      return !simpleOutputInventory.AssignSuchCapacityToEveryGood
          ? simpleOutputInventory.Capacity
          : simpleOutputInventory.Capacity * this._goodService.GetGoodSpecifications().Count();
    }

    private void AllowEveryGoodAsTakeable(InventoryInitializer inventoryInitializer, int allowedAmount)
    {
      foreach (GoodSpecification goodSpecification in this._goodService.GetGoodSpecifications())
      {
        // Each good is added as takeable only, with the same allowedAmount limit for all of them.
        StorableGood takeable = StorableGood.CreateAsTakeable(goodSpecification);
        StorableGoodAmount allowedGood = new StorableGoodAmount(takeable, allowedAmount);
        inventoryInitializer.AddAllowedGood(allowedGood);
      }
    }
  }
}
