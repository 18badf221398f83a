/*
 * Registers the particles runner builder as a single shared instance.
 */
using Bindito.Core;

namespace Timberborn.Particles
{
  public class ParticlesConfigurator : IConfigurator
  {
    public void Configure(IContainerDefinition containerDefinition)
    {
      containerDefinition.Bind<ParticlesRunnerBuilder>().AsSingleton();
    }
  }
}
