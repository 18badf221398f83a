/*
 * Supplies a definition for the debug console, holding the soil moisture service it receives
 * through the constructor in a read-only field.
 */
using Timberborn.Debugging;
using Timberborn.SoilMoistureSystem;

namespace Timberborn.SoilMoistureSystemUI
{
    internal class SoilMoistureSystemUIConsoleModule : IConsoleModule
    {
        private readonly ISoilMoistureService _soilMoistureService;

        public SoilMoistureSystemUIConsoleModule(ISoilMoistureService soilMoistureService)
        {
            this._soilMoistureService = soilMoistureService;
        }

        /// <summary>
        /// Builds the definition without adding anything to the builder.
        /// </summary>
        public ConsoleModuleDefinition GetDefinition() => new ConsoleModuleDefinition.Builder().Build();
    }
}
