/*
 * Registers the water simulation's services with the container. The settings are bound to the
 * object that GetInstanceFromPrefab returns, and every other binding becomes a singleton, so each
 * consumer shares one instance.
 */
using Bindito.Core;
using Bindito.Unity;
using Timberborn.MapIndexSystem;

namespace Timberborn.WaterSystem
{
    public class WaterSystemConfigurator : PrefabConfigurator
    {
        public override void Configure(IContainerDefinition containerDefinition)
        {
            containerDefinition.Bind<WaterSimulationSettings>().ToInstance(GetInstanceFromPrefab<WaterSimulationSettings>());
            // Bound in this order so each one's Load finds the ones before it loaded.
            containerDefinition.Bind<WaterMap>().AsSingleton();
            containerDefinition.Bind<ImpermeableSurfaceService>().AsSingleton();
            containerDefinition.Bind<TransientWaterMap>().AsSingleton();
            // Every request for IWaterSimulationController gets the one WaterSimulationController
            // instance.
            containerDefinition.Bind<IWaterSimulationController>().To<WaterSimulationController>().AsSingleton();
            containerDefinition.Bind<WaterSimulator>().AsSingleton();
            containerDefinition.Bind<PackedListSerializer<WaterFlow>>().To<WaterFlowPackedListSerializer>().AsSingleton();
        }
    }
}
