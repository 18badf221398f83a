/*
 * Registers the persistence services as container singletons, so every consumer shares one
 * ValueSerializer and its serializer cache. ISingletonLoader resolves to SingletonLoader.
 */
using Bindito.Core;

namespace Timberborn.Persistence
{
  public class PersistenceConfigurator : IConfigurator
  {
    public void Configure(IContainerDefinition containerDefinition)
    {
      containerDefinition.Bind<ValueSerializer>().AsSingleton();
      containerDefinition.Bind<ISingletonLoader>().To<SingletonLoader>().AsSingleton();
      containerDefinition.Bind<GameSaver>().AsSingleton();
      containerDefinition.Bind<EntitiesLoader>().AsSingleton();
    }
  }
}
