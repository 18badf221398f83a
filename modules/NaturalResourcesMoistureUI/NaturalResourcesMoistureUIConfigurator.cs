/*
 * Registers the moisture fragment as a singleton and adds an entity panel module that places it
 * among the top fragments.
 */
using Bindito.Core;
using Timberborn.EntityPanelSystem;

namespace Timberborn.NaturalResourcesMoistureUI
{
  public class NaturalResourcesMoistureUIConfigurator : IConfigurator
  {
    public void Configure(IContainerDefinition containerDefinition)
    {
      containerDefinition.Bind<NaturalResourceMoistureFragment>().AsSingleton();
      containerDefinition.MultiBind<EntityPanelModule>().ToProvider<EntityPanelModuleProvider>().AsSingleton();
    }

    /// <summary>
    /// Receives the singleton fragment through its constructor, so the module holds the same
    /// instance the container binds.
    /// </summary>
    private class EntityPanelModuleProvider : IProvider<EntityPanelModule>
    {
      private readonly NaturalResourceMoistureFragment _naturalResourceMoistureFragment;

      public EntityPanelModuleProvider(NaturalResourceMoistureFragment naturalResourceMoistureFragment)
      {
        _naturalResourceMoistureFragment = naturalResourceMoistureFragment;
      }

      public EntityPanelModule Get()
      {
        var builder = new EntityPanelModule.Builder();
        builder.AddTopFragment(_naturalResourceMoistureFragment);
        return builder.Build();
      }
    }
  }
}
