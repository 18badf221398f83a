/*
 * Registers TerrainService as the single ITerrainService and one shared TerrainAreaService for the
 * scene.
 */
using Bindito.Core;

namespace Timberborn.TerrainSystem
{
  public class TerrainSystemConfigurator : IConfigurator
  {
    public void Configure(IContainerDefinition containerDefinition)
    {
      containerDefinition.Bind<ITerrainService>().To<TerrainService>().AsSingleton();
      containerDefinition.Bind<TerrainAreaService>().AsSingleton();
    }
  }
}
