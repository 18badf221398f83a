/*
 * Registers the inventory service and the fill calculator as single shared instances. It also
 * registers a template module that attaches DistrictGoods and ClosestInventoryPicker as decorators
 * of every DistrictCenter.
 */
using Bindito.Core;
using Timberborn.GameDistricts;
using Timberborn.TemplateSystem;

namespace Timberborn.InventorySystem
{
  public class InventorySystemConfigurator : IConfigurator
  {
    public void Configure(IContainerDefinition containerDefinition)
    {
      containerDefinition.Bind<InventoryService>().AsSingleton();
      containerDefinition.Bind<InventoryFillCalculator>().AsSingleton();
      containerDefinition.MultiBind<TemplateModule>().ToProvider(ProvideTemplateModule).AsSingleton();
    }

    private static TemplateModule ProvideTemplateModule()
    {
      TemplateModule.Builder builder = new();
      builder.AddDecorator<DistrictCenter, DistrictGoods>();
      builder.AddDecorator<DistrictCenter, ClosestInventoryPicker>();
      return builder.Build();
    }
  }
}
