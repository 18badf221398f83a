/*
 * Registers the natural resource planter as a single shared instance.
 */
using Bindito.Core;

namespace Timberborn.NaturalResources
{
  public class NaturalResourcesConfigurator : IConfigurator
  {
    public void Configure(IContainerDefinition containerDefinition)
    {
      containerDefinition.Bind<NaturalResourcePlanter>().AsSingleton();
    }
  }
}
