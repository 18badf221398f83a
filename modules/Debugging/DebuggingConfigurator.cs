/*
 * Registers the dev-mode, debug-mode and console services as singletons, so every consumer sees
 * the same flags.
 */
using Bindito.Core;

namespace Timberborn.Debugging
{
  public class DebuggingConfigurator : IConfigurator
  {
    public void Configure(IContainerDefinition containerDefinition)
    {
      containerDefinition.Bind<DevModeManager>().AsSingleton();
      containerDefinition.Bind<DebugModeManager>().AsSingleton();
      containerDefinition.Bind<DevConsole>().AsSingleton();
    }
  }
}
