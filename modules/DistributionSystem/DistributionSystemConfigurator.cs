/*
 * Adds an Inventory to every DistributionPost, which DistributionPost.Awake fetches, and
 * DistrictDistributionLimits to every DistrictCenter.
 */
using Bindito.Core;
using Timberborn.GameDistricts;
using Timberborn.InventorySystem;
using Timberborn.TemplateSystem;

namespace Timberborn.DistributionSystem
{
  public class DistributionSystemConfigurator : IConfigurator
  {
    public void Configure(IContainerDefinition containerDefinition)
    {
      // AsSingleton makes the container build the module once.
      containerDefinition.MultiBind<TemplateModule>().ToProvider(ProvideTemplateModule).AsSingleton();
    }

    private static TemplateModule ProvideTemplateModule()
    {
      TemplateModule.Builder builder = new();
      builder.AddDecorator<DistributionPost, Inventory>();
      builder.AddDecorator<DistrictCenter, DistrictDistributionLimits>();
      return builder.Build();
    }
  }
}
