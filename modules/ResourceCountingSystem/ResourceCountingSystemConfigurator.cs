/*
 * Binds ResourceCountingService in the container as one shared singleton instance.
 */
using Bindito.Core;

namespace Timberborn.ResourceCountingSystem
{
  public class ResourceCountingSystemConfigurator : IConfigurator
  {
    public void Configure(IContainerDefinition containerDefinition)
    {
      containerDefinition.Bind<ResourceCountingService>().AsSingleton();
    }
  }
}
