/*
 * Registers the ruin fragment as a singleton and multi-binds an entity panel module that places
 * that fragment in the panel's top section.
 */
using Bindito.Core;
using Timberborn.EntityPanelSystem;

namespace Timberborn.RuinsModelShuffling
{
    public class RuinsModelShufflingConfigurator : IConfigurator
    {
        public void Configure(IContainerDefinition containerDefinition)
        {
            containerDefinition.Bind<RuinFragment>().AsSingleton();
            containerDefinition.MultiBind<EntityPanelModule>().ToProvider<EntityPanelModuleProvider>().AsSingleton();
        }

        /// <summary>
        /// Gets the singleton fragment injected, so the module built in Get holds the instance the
        /// container shares.
        /// </summary>
        class EntityPanelModuleProvider : IProvider<EntityPanelModule>
        {
            readonly RuinFragment _ruinFragment;

            public EntityPanelModuleProvider(RuinFragment ruinFragment)
            {
                _ruinFragment = ruinFragment;
            }

            public EntityPanelModule Get()
            {
                // Each Get call builds a new module around that one fragment.
                EntityPanelModule.Builder builder = new EntityPanelModule.Builder();
                builder.AddTopFragment(_ruinFragment);
                return builder.Build();
            }
        }
    }
}
