/*
 * Registers the warehouse services with the container and defines which components each Stockpile
 * entity gets. LogStackFactory is bound to the instance found on the configurator's prefab, so its
 * serialized settings come from that prefab. The template provider gives every Stockpile a
 * describer, an Inventory built by StockpileInventoryInitializer, emptying and hauling components,
 * and three workplace behaviours.
 */
using Bindito.Core;
using Timberborn.InventorySystem;
using Timberborn.StockKeeping;
using Timberborn.TemplateSystem;
using Timberborn.Emptying;
using Timberborn.Hauling;
using Bindito.Unity;

namespace Timberborn.Warehouses
{
  public class WarehousesConfigurator : PrefabConfigurator
  {
    public override void Configure(IContainerDefinition containerDefinition)
    {
      containerDefinition.Bind<LogStackFactory>().ToInstance(GetInstanceFromPrefab<LogStackFactory>());
      // A single shared initializer, which the container also injects into the template provider
      // below.
      containerDefinition.Bind<StockpileInventoryInitializer>().AsSingleton();
      containerDefinition.MultiBind<TemplateModule>().ToProvider<WarehousesTemplateModuleProvider>().AsSingleton();
    }
  }

  class WarehousesTemplateModuleProvider : IProvider<TemplateModule>
  {
    private readonly StockpileInventoryInitializer _stockpileInventoryInitializer;

    public WarehousesTemplateModuleProvider(StockpileInventoryInitializer stockpileInventoryInitializer)
    {
      _stockpileInventoryInitializer = stockpileInventoryInitializer;
    }

    public TemplateModule Get()
    {
      TemplateModule.Builder builder = new();
      builder.AddDecorator<Stockpile, StockpileDescriber>();
      // Unlike the plain decorators, this Inventory is configured by the initializer passed in
      // here.
      builder.AddDedicatedDecorator<Stockpile, Inventory>(_stockpileInventoryInitializer);
      builder.AddDecorator<Stockpile, Emptiable>();
      builder.AddDecorator<Stockpile, HaulCandidate>();
      builder.AddDecorator<Stockpile, BringDesiredGoodHaulBehaviorProvider>();
      InitializeBehaviors(builder);
      return builder.Build();
    }

    private static void InitializeBehaviors(TemplateModule.Builder builder)
    {
      builder.AddDecorator<Stockpile, BringDesiredGoodWorkplaceBehavior>();
      builder.AddDecorator<Stockpile, EmptyInventoriesWorkplaceBehavior>();
      builder.AddDecorator<Stockpile, RemoveUnwantedStockWorkplaceBehavior>();
    }
  }
}
