/*
 * Registers the entity system's services, EntityService included, as container singletons, so all
 * users share one live-entity list.
 */
using Bindito.Core;

namespace Timberborn.EntitySystem
{
  public class EntitySystemConfigurator : IConfigurator
  {
    public void Configure(IContainerDefinition containerDefinition)
    {
      containerDefinition.Bind<ObjectCollectionService>().AsSingleton();
      containerDefinition.Bind<PrefabNameMapper>().AsSingleton();
      containerDefinition.Bind<PrefabNameRetriever>().AsSingleton();
      containerDefinition.Bind<EntityService>().AsSingleton();
    }
  }
}
