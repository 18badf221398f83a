/*
 * Registers GameTickingMode as the single ticking mode used in the game scene.
 */
using Bindito.Core;

namespace Timberborn.TickSystem
{
  public class GameSceneTickSystemConfigurator : IConfigurator
  {
    public void Configure(IContainerDefinition containerDefinition)
    {
      containerDefinition.Bind<ITickingMode>().To<GameTickingMode>().AsSingleton();
    }
  }
}
