/*
 * Binds the map editor ticking mode as the single ITickingMode instance, so it decides which
 * singletons tick.
 */
using Bindito.Core;
using Timberborn.TickSystem;

namespace Timberborn.MapEditorSceneTickSystem
{
    public class MapEditorSceneTickSystemConfigurator : IConfigurator
    {
        public void Configure(IContainerDefinition containerDefinition)
        {
            containerDefinition.Bind<ITickingMode>().To<MapEditorSceneTickingMode>().AsSingleton();
        }
    }
}
