/*
 * Binds ISoilMoistureService to one shared SoilMoistureService, so all moisturizers update the
 * same counts.
 */
using Bindito.Core;

namespace Timberborn.SoilMoistureSystem
{
  public class SoilMoistureSystemConfigurator : IConfigurator
  {
    public void Configure(IContainerDefinition containerDefinition)
    {
      containerDefinition.Bind<ISoilMoistureService>().To<SoilMoistureService>().AsSingleton();
    }
  }
}
