/*
 * Registers the status system's services with the dependency container, mostly as singletons, and
 * plugs two of its fragments into the alert panel and the entity panel. The icon cycler factory is
 * taken from the prefab instead of being built by the container. Each nested provider gets a
 * singleton fragment through its constructor and wraps it in a newly built panel module.
 */
using Bindito.Core;
using Bindito.Unity;
using Timberborn.AlertPanelSystem;
using Timberborn.EntityPanelSystem;

namespace Timberborn.StatusSystem
{
  public class StatusSystemConfigurator : PrefabConfigurator
  {
    public override void Configure(IContainerDefinition containerDefinition)
    {
      containerDefinition.Bind<StatusService>().AsSingleton();
      containerDefinition.Bind<StatusInstanceFactory>().AsSingleton();
      containerDefinition.Bind<StatusIconMaterials>().AsSingleton();
      containerDefinition.Bind<AlertStatusSubjectSelector>().AsSingleton();
      containerDefinition.Bind<StatusSpriteLoader>().AsSingleton();
      containerDefinition.Bind<StatusAlertFragment>().AsSingleton();
      containerDefinition.Bind<StatusListFragment>().AsSingleton();
      containerDefinition.Bind<StatusIconCyclerUpdater>().AsSingleton();
      containerDefinition.Bind<StatusIconCyclerFactory>().ToInstance(GetInstanceFromPrefab<StatusIconCyclerFactory>());
      containerDefinition.Bind<StatusAggregator>().AsSingleton();
      // MultiBind adds this module to any other alert panel modules bound elsewhere, instead of
      // replacing them.
      containerDefinition.MultiBind<AlertPanelModule>().ToProvider<AlertPanelModuleProvider>().AsSingleton();
      containerDefinition.MultiBind<EntityPanelModule>().ToProvider<EntityPanelModuleProvider>().AsSingleton();
    }

    private class AlertPanelModuleProvider : IProvider<AlertPanelModule>
    {
      private readonly StatusAlertFragment _statusAlertFragment;
      /// <summary>
      /// The fragment injected here is the singleton bound in Configure, so the panel shares the
      /// instance other consumers get.
      /// </summary>
      public AlertPanelModuleProvider(StatusAlertFragment statusAlertFragment) => _statusAlertFragment = statusAlertFragment;
      public AlertPanelModule Get()
      {
        var builder = new AlertPanelModule.Builder();
        builder.AddAlertFragment(_statusAlertFragment, 1);
        return builder.Build();
      }
    }
    private class EntityPanelModuleProvider : IProvider<EntityPanelModule>
    {
      private readonly StatusListFragment _statusListFragment;
      public EntityPanelModuleProvider(StatusListFragment statusListFragment) => _statusListFragment = statusListFragment;
      public EntityPanelModule Get()
      {
        var builder = new EntityPanelModule.Builder();
        // Registered as a footer fragment, so the status list goes into the entity panel's footer
        // area.
        builder.AddFooterFragment(_statusListFragment);
        return builder.Build();
      }
    }
  }
}
