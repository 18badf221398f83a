/*
 * Contributes a template module that attaches a CuttableDescriber to every entity with a Cuttable;
 * it is bound as a singleton alongside the other template modules.
 */
using Bindito.Core;
using Timberborn.Cutting;
using Timberborn.TemplateSystem;

namespace Timberborn.CuttingUI
{
  public class CuttingUIConfigurator : IConfigurator
  {
    public void Configure(IContainerDefinition containerDefinition)
    {
      containerDefinition.MultiBind<TemplateModule>().ToProvider(ProvideTemplateModule).AsSingleton();
    }

    private static TemplateModule ProvideTemplateModule()
    {
      var builder = new TemplateModule.Builder();
      builder.AddDecorator<Cuttable, CuttableDescriber>();
      return builder.Build();
    }
  }
}
