/*
 * Registers an EnumObjectSerializer for Priority in the container as a singleton, so every request
 * for it gets the same instance.
 */
using Bindito.Core;
using Timberborn.Persistence;

namespace Timberborn.PrioritySystem
{
  public class PrioritySystemConfigurator : IConfigurator
  {
    public void Configure(IContainerDefinition containerDefinition) =>
        containerDefinition.Bind<EnumObjectSerializer<Priority>>().AsSingleton();
  }
}
