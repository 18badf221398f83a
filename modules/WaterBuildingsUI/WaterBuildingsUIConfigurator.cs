/*
 * Registers the depth marker fragment as one shared instance and contributes an entity panel
 * module that places it among the middle fragments.
 */
using Bindito.Core;
using Timberborn.EntityPanelSystem;

namespace Timberborn.WaterBuildingsUI
{
  public class WaterBuildingsUIConfigurator : IConfigurator
  {
    public void Configure(IContainerDefinition containerDefinition)
    {
      containerDefinition.Bind<DepthMarkerFragment>().AsSingleton();
      containerDefinition.MultiBind<EntityPanelModule>().ToProvider<EntityPanelModuleProvider>().AsSingleton();
    }

    /// <summary>
    /// Receives the shared DepthMarkerFragment from the container and wraps it in a new entity
    /// panel module each time Get is called.
    /// </summary>
    private class EntityPanelModuleProvider : IProvider<EntityPanelModule>
    {
      private readonly DepthMarkerFragment _depthMarkerFragment;

      public EntityPanelModuleProvider(DepthMarkerFragment depthMarkerFragment)
      {
        _depthMarkerFragment = depthMarkerFragment;
      }

      public EntityPanelModule Get()
      {
        var builder = new EntityPanelModule.Builder();
        builder.AddMiddleFragment(_depthMarkerFragment);
        return builder.Build();
      }
    }
  }
}
