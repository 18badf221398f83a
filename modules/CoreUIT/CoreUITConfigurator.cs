/*
 * Registers the core UI services as container singletons, so every consumer shares one instance of
 * each.
 */
using Bindito.Core;

namespace Timberborn.CoreUIT
{
  public class CoreUITConfigurator : IConfigurator
  {
    public void Configure(IContainerDefinition containerDefinition)
    {
      containerDefinition.Bind<VisualElementLoader>().AsSingleton();
      containerDefinition.Bind<PanelStack>().AsSingleton();
      containerDefinition.Bind<Tooltip>().AsSingleton();
      containerDefinition.Bind<Colors>().AsSingleton();
      containerDefinition.Bind<DescribedAmountFactory>().AsSingleton();
      containerDefinition.Bind<ResourceAmountFormatter>().AsSingleton();
      // Its constructor needs an IContainerInitializer, which the container must resolve when it
      // creates this object.
      containerDefinition.Bind<SceneUIInitializer>().AsSingleton();
    }
  }
}
