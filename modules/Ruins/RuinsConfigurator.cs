/*
 * Contributes a template module, built on demand by ProvideTemplateModule, that adds
 * RuinModelUpdater as a decorator for Ruin.
 */
using Bindito.Core;
using Timberborn.TemplateSystem;

namespace Timberborn.Ruins
{
  public class RuinsConfigurator : IConfigurator
  {
    public void Configure(IContainerDefinition containerDefinition)
    {
      containerDefinition.MultiBind<TemplateModule>().ToProvider(ProvideTemplateModule).AsSingleton();
    }

    /// <summary>
    /// Static, so the container can call it without an instance of this configurator.
    /// </summary>
    private static TemplateModule ProvideTemplateModule()
    {
      var builder = new TemplateModule.Builder();
      builder.AddDecorator<Ruin, RuinModelUpdater>();
      return builder.Build();
    }
  }
}
