/*
 * Registers ScienceService as a singleton, so loading, saving and point changes share one total.
 */
using Bindito.Core;

namespace Timberborn.ScienceSystem
{
  public class ScienceSystemConfigurator : IConfigurator
  {
    public void Configure(IContainerDefinition containerDefinition)
    {
      containerDefinition.Bind<ScienceService>().AsSingleton();
    }
  }
}
