/*
 * Registers a template module that adds NaturalResourceDesinationProvider as a decorator of
 * NaturalResource, so such objects also get a destination.
 */
using Bindito.Core;
using Timberborn.NaturalResources;
using Timberborn.TemplateSystem;

namespace Timberborn.NaturalResourcesNavigation
{
  public class NaturalResourcesNavigationConfigurator : IConfigurator
  {
    /// <summary>
    /// MultiBind lets this module sit beside other TemplateModule bindings rather than replacing
    /// them.
    /// </summary>
    public void Configure(IContainerDefinition containerDefinition) => 
        containerDefinition
            .MultiBind<TemplateModule>()
            .ToProvider(ProvideTemplateModule)
            .AsSingleton();

    private static TemplateModule ProvideTemplateModule()
    {
      TemplateModule.Builder builder = new TemplateModule.Builder();
      builder.AddDecorator<NaturalResource, NaturalResourceDesinationProvider>();
      return builder.Build();
    }
  }
}
