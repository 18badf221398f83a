/*
 * Registers NewbornSpawner as one shared instance.
 */
using Bindito.Core;

namespace Timberborn.Reproduction
{
  public class ReproductionConfigurator : IConfigurator
  {
    public void Configure(IContainerDefinition containerDefinition)
    {
      containerDefinition.Bind<NewbornSpawner>().AsSingleton();
    }
  }
}
