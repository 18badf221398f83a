/*
 * Registers one shared PositionDestinationFactory for the scene.
 */
using Bindito.Core;

namespace Timberborn.WalkingSystem
{
  public class WalkingSystemConfigurator : IConfigurator
  {
    public void Configure(IContainerDefinition containerDefinition)
    {
      containerDefinition.Bind<PositionDestinationFactory>().AsSingleton();
    }
  }
}
