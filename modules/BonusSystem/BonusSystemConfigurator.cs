/*
 * Binds the BonusType enum serializer and the BonusSpecification serializer as singletons so both
 * can be resolved from the container.
 */
using Bindito.Core;
using Timberborn.Persistence;

namespace Timberborn.BonusSystem
{
  public class BonusSystemConfigurator : IConfigurator
  {
    public void Configure(IContainerDefinition containerDefinition)
    {
      containerDefinition.Bind<EnumObjectSerializer<BonusType>>().AsSingleton();
      containerDefinition.Bind<BonusSpecificationObjectSerializer>().AsSingleton();
    }
  }
}
