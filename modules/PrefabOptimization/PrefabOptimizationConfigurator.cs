/*
 * Registers OptimizedPrefabInstantiator as one shared instance in the container.
 */
using Bindito.Core;

namespace Timberborn.PrefabOptimization
{
  public class PrefabOptimizationConfigurator : IConfigurator
  {
    public void Configure(IContainerDefinition containerDefinition)
    {
      containerDefinition.Bind<OptimizedPrefabInstantiator>().AsSingleton();
    }
  }
}
