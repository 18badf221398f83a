using Bindito.Core;
using Timberborn.EntitySystem;
using Timberborn.TemplateSystem;

namespace Timberborn.StatusSystem
{
  public class StatusSubjectConfigurator : IConfigurator
  {
    public void Configure(IContainerDefinition containerDefinition)
    {
      containerDefinition.MultiBind<TemplateModule>().ToProvider(ProvideTemplateModule).AsSingleton();
    }

    // Every entity gets a subject, so any of its components can register a status.
    private static TemplateModule ProvideTemplateModule()
    {
      TemplateModule.Builder builder = new TemplateModule.Builder();
      builder.AddDecorator<EntityComponent, StatusSubject>();
      return builder.Build();
    }
  }
}
