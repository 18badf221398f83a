/*
 * Registers the entity panel services as container singletons. It also adds one EntityPanelModule
 * to the multi-bound set that EntityPanel receives as an IEnumerable; the private provider builds
 * that module with the state description fragment in its top band.
 */
using Bindito.Core;

namespace Timberborn.EntityPanelSystem
{
  public class EntityPanelSystemConfigurator : IConfigurator
  {
    public void Configure(IContainerDefinition containerDefinition)
    {
      containerDefinition.Bind<EntityPanel>().AsSingleton();
      containerDefinition.Bind<EntityStateDescriptionService>().AsSingleton();
      containerDefinition.Bind<EntityBadgeService>().AsSingleton();
      containerDefinition.Bind<SortableEntityNameUpdater>().AsSingleton();
      // A singleton binding, so the provider and any other consumer receive the same fragment
      // instance that EntityPanel initializes.
      containerDefinition.Bind<EntityStateDescriptionFragment>().AsSingleton();
      containerDefinition.MultiBind<EntityPanelModule>().ToProvider<EntityPanelModuleProvider>().AsSingleton();
    }

    private class EntityPanelModuleProvider : IProvider<EntityPanelModule>
    {
      private readonly EntityStateDescriptionFragment _entityStateDescriptionFragment;

      public EntityPanelModuleProvider(EntityStateDescriptionFragment entityStateDescriptionFragment)
      {
        _entityStateDescriptionFragment = entityStateDescriptionFragment;
      }

      /// <summary>
      /// Wraps the shared fragment in a new module. The fragment is placed in the top band, so it
      /// is shown above every other module's middle, bottom and footer fragments.
      /// </summary>
      public EntityPanelModule Get()
      {
        EntityPanelModule.Builder builder = new EntityPanelModule.Builder();
        builder.AddTopFragment(_entityStateDescriptionFragment);
        return builder.Build();
      }
    }
  }
}
