/*
 * Binds IRandomNumberGenerator to one shared RandomNumberGenerator instance.
 */
using Bindito.Core;

namespace Timberborn.Common
{
  public class CommonConfigurator : IConfigurator
  {
    public void Configure(IContainerDefinition containerDefinition)
    {
      containerDefinition.Bind<IRandomNumberGenerator>().To<RandomNumberGenerator>().AsSingleton();
    }
  }
}
