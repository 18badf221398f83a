/*
 * Registers the map index service, plus the float serializer that MapIndexService resolves when
 * packing float arrays.
 */
using Bindito.Core;

namespace Timberborn.MapIndexSystem
{
  public class MapIndexSystemConfigurator : IConfigurator
  {
    public void Configure(IContainerDefinition containerDefinition)
    {
      containerDefinition.Bind<MapIndexService>().AsSingleton();
      containerDefinition.Bind<PackedListSerializer<float>>().To<FloatPackedListSerializer>().AsSingleton();
    }
  }
}
