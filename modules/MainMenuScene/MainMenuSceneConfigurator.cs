/*
 * Binds the main menu's container initializer as the single IContainerInitializer for this scene.
 */
using Bindito.Core;
using Timberborn.CoreUIT;

namespace Timberborn.MainMenuScene
{
  public class MainMenuSceneConfigurator : IConfigurator
  {
    public void Configure(IContainerDefinition containerDefinition)
    {
      containerDefinition.Bind<IContainerInitializer>().To<MainMenuContainerInitializer>().AsSingleton();
    }
  }
}
