/*
 * Registers Sun as a singleton and adds SkySystemConsoleModule to the set of IConsoleModule
 * bindings.
 */
using Bindito.Core;
using Timberborn.Debugging;

namespace Timberborn.SkySystem
{
  public class SkySystemConfigurator : IConfigurator
  {
    public void Configure(IContainerDefinition containerDefinition)
    {
      containerDefinition.Bind<Sun>().AsSingleton();
      containerDefinition.MultiBind<IConsoleModule>().To<SkySystemConsoleModule>().AsSingleton();
    }
  }
}
