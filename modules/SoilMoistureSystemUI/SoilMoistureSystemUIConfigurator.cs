/*
 * Adds the soil moisture console module to the container's set of debug console modules.
 */
using Bindito.Core;
using Timberborn.Debugging;

namespace Timberborn.SoilMoistureSystemUI
{
    public class SoilMoistureSystemUIConfigurator : IConfigurator
    {
        public void Configure(IContainerDefinition containerDefinition)
        {
            // MultiBind lets this module join the other IConsoleModule bindings, with one shared
            // instance.
            containerDefinition.MultiBind<IConsoleModule>().To<SoilMoistureSystemUIConsoleModule>().AsSingleton();
        }
    }
}
