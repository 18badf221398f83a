/*
 * Registers ClusterRetriever as a single shared instance in the container.
 */
using Bindito.Core;

namespace Timberborn.Clusters
{
  public class ClustersConfigurator : IConfigurator
  {
    public void Configure(IContainerDefinition containerDefinition)
    {
      containerDefinition.Bind<ClusterRetriever>().AsSingleton();
    }
  }
}
