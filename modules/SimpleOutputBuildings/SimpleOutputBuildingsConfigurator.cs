/*
 * Binds the inventory initializer as a singleton and adds a TemplateModule provider that receives
 * that same instance when it builds its template module.
 */
using Bindito.Core;
using Timberborn.TemplateSystem;

namespace Timberborn.SimpleOutputBuildings
{
  public class SimpleOutputBuildingsConfigurator : IConfigurator
  {
    public void Configure(IContainerDefinition containerDefinition)
    {
      containerDefinition.Bind<SimpleOutputInventoryInitializer>().AsSingleton();
      containerDefinition.MultiBind<TemplateModule>().ToProvider<SimpleOutputBuildingsTemplateModuleProvider>().AsSingleton();
    }
  }
}
