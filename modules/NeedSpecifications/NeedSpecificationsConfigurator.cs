/*
 * Registers the need deserializers, and the enum serializer for CriticalNeedType, as singletons in
 * the dependency container.
 */
using Bindito.Core;
using Timberborn.Persistence;

namespace Timberborn.NeedSpecifications
{
  public class NeedSpecificationsConfigurator : IConfigurator
  {
    public void Configure(IContainerDefinition containerDefinition)
    {
      containerDefinition.Bind<NeedModificationObjectDeserializer>().AsSingleton();
      // Both deserializers read a CriticalNeedType value, so an enum serializer for that type is
      // registered alongside them.
      containerDefinition.Bind<EnumObjectSerializer<CriticalNeedType>>().AsSingleton();
      containerDefinition.Bind<NeedSpecificationObjectDeserializer>().AsSingleton();
    }
  }
}
