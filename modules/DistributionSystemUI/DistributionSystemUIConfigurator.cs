/*
 * Registers the distribution UI with the dependency container: the panel fragments, their helpers
 * and the dialog boxes as singletons, an entity panel module holding the post and drop-off point
 * fragments, and a template module that attaches a route problem status to every distribution
 * post. Because the sub-fragments and factories are singletons, every class that receives one gets
 * the same instance.
 */
using Bindito.Core;
using Timberborn.DistributionSystem;
using Timberborn.EntityPanelSystem;
using Timberborn.TemplateSystem;

namespace Timberborn.DistributionSystemUI
{
  public class DistributionSystemUIConfigurator : IConfigurator
  {
    /// <summary>
    /// Supplies the entity panel module; the two fragments are added as middle fragments in this
    /// order, the post fragment first.
    /// </summary>
    private class EntityPanelModuleProvider : IProvider<EntityPanelModule>
    {
      private readonly DistributionPostFragment _distributionPostFragment;

      private readonly DropOffPointFragment _dropOffPointFragment;

      public EntityPanelModuleProvider(DistributionPostFragment distributionPostFragment, DropOffPointFragment dropOffPointFragment)
      {
        _distributionPostFragment = distributionPostFragment;
        _dropOffPointFragment = dropOffPointFragment;
      }

      public EntityPanelModule Get()
      {
        EntityPanelModule.Builder builder = new EntityPanelModule.Builder();
        builder.AddMiddleFragment(_distributionPostFragment);
        builder.AddMiddleFragment(_dropOffPointFragment);
        return builder.Build();
      }
    }

    public void Configure(IContainerDefinition containerDefinition)
    {
      containerDefinition.Bind<DistributionPostFragment>().AsSingleton();
      containerDefinition.Bind<DistributionPostFragmentRoutes>().AsSingleton();
      containerDefinition.Bind<DistributionPostFragmentInventory>().AsSingleton();
      containerDefinition.Bind<DropOffPointFragment>().AsSingleton();
      containerDefinition.Bind<GoodSelectionBox>().AsSingleton();
      containerDefinition.Bind<DistrictDistributionLimitsBox>().AsSingleton();
      containerDefinition.Bind<DistrictDistributionLimitFactory>().AsSingleton();
      containerDefinition.Bind<DistributionRouteViewFactory>().AsSingleton();
      containerDefinition.Bind<NewDistributionRouteButton>().AsSingleton();
      containerDefinition.MultiBind<EntityPanelModule>().ToProvider<EntityPanelModuleProvider>().AsSingleton();
      containerDefinition.MultiBind<TemplateModule>().ToProvider(ProvideTemplateModule).AsSingleton();
    }

    private static TemplateModule ProvideTemplateModule()
    {
      TemplateModule.Builder builder = new TemplateModule.Builder();
      // Attaches DistributionRouteProblemStatus as a decorator to each entity that has a
      // DistributionPost.
      builder.AddDecorator<DistributionPost, DistributionRouteProblemStatus>();
      return builder.Build();
    }
  }
}
