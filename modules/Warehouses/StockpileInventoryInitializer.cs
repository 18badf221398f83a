/*
 * Sets up a stockpile's Inventory decorator using the Stockpile's capacity and whitelisted
 * container. The inventory gets public input and output, plus a toggleable good disallower added
 * to the same object. Once it is built, the inventory goes to the Stockpile, and a GoodDesirer is
 * added and given that inventory as both of its arguments.
 */
using Bindito.Unity;
using Timberborn.Goods;
using Timberborn.InventorySystem;
using Timberborn.StockKeeping;
using Timberborn.TemplateSystem;
using UnityEngine;

namespace Timberborn.Warehouses
{
  public class StockpileInventoryInitializer : IDedicatedDecoratorInitializer<Inventory, Stockpile>
  {
    private static readonly string InventoryComponentName = "Stockpile";
    private readonly IGoodService _goodService;
    private readonly IInstantiator _instantiator;

    public StockpileInventoryInitializer(IGoodService goodService, IInstantiator instantiator)
    {
      _goodService = goodService;
      _instantiator = instantiator;
    }

    public void Initialize(Inventory decorator, Stockpile subject)
    {
      InventoryInitializer inventoryInitializer = new(_goodService, decorator, subject.MaxCapacity, InventoryComponentName);
      inventoryInitializer.AddAllowedContainer(subject.WhitelistedContainer);
      inventoryInitializer.HasPublicOutput();
      inventoryInitializer.HasPublicInput();
      ToggleableGoodDisallower toggleableGoodDisallower = _instantiator.AddComponent<ToggleableGoodDisallower>(subject.gameObject);
      inventoryInitializer.AddGoodDisallower(toggleableGoodDisallower);
      inventoryInitializer.Initialize();
      // InitializeInventory asserts that no inventory was set before, so this can succeed only
      // once per stockpile.
      subject.InitializeInventory(decorator);
      _instantiator.AddComponent<GoodDesirer>(subject.gameObject).Initialize(decorator, decorator);
    }
  }
}
