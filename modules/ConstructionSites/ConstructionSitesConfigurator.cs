/*
 * Adds a template module so that every ConstructionSite entity also gets Prioritizable, BuilderJob
 * and BuildBehavior; ConstructionSite and BuildBehavior fetch these with GetComponent.
 */
using Bindito.Core;
using Timberborn.BuilderHubSystem;
using Timberborn.PrioritySystem;
using Timberborn.TemplateSystem;

namespace Timberborn.ConstructionSites
{
  public class ConstructionSitesConfigurator : IConfigurator
  {
    public void Configure(IContainerDefinition containerDefinition)
    {
      // MultiBind lets several configurators contribute TemplateModule instances side by side.
      containerDefinition.MultiBind<TemplateModule>().ToProvider(ProvideTemplateModule).AsSingleton();
    }

    private static TemplateModule ProvideTemplateModule()
    {
      var builder = new TemplateModule.Builder();
      builder.AddDecorator<ConstructionSite, Prioritizable>();
      builder.AddDecorator<ConstructionSite, BuilderJob>();
      builder.AddDecorator<ConstructionSite, BuildBehavior>();
      return builder.Build();
    }
  }
}
