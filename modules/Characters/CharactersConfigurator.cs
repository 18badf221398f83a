/*
 * Registers GlobalPopulation as a single shared instance in the container.
 */
using Bindito.Core;

namespace Timberborn.Characters
{
  public class CharactersConfigurator : IConfigurator
  {
    public void Configure(IContainerDefinition containerDefinition)
    {
      containerDefinition.Bind<GlobalPopulation>().AsSingleton();
    }
  }
}
