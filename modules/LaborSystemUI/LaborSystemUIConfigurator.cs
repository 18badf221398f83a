/*
 * Registers the labor workplace fragment as one shared instance and contributes an entity panel
 * module that holds it. The provider receives that same instance and places it in the module's
 * middle section, so the entity panel shows it alongside modules from other configurators.
 */
using Bindito.Core;
using Timberborn.EntityPanelSystem;

namespace Timberborn.LaborSystemUI
{
    public class LaborSystemUIConfigurator : IConfigurator
    {
        public void Configure(IContainerDefinition containerDefinition)
        {
            containerDefinition.Bind<LaborWorkplaceBehaviorFragment>().AsSingleton();
            // MultiBind lets this module join other EntityPanelModule bindings instead of
            // replacing them.
            containerDefinition.MultiBind<EntityPanelModule>().ToProvider<EntityPanelModuleProvider>().AsSingleton();
        }

        private class EntityPanelModuleProvider : IProvider<EntityPanelModule>
        {
            private readonly LaborWorkplaceBehaviorFragment _laborWorkplaceBehaviorFragment;

            public EntityPanelModuleProvider(LaborWorkplaceBehaviorFragment laborWorkplaceBehaviorFragment)
            {
                _laborWorkplaceBehaviorFragment = laborWorkplaceBehaviorFragment;
            }

            public EntityPanelModule Get()
            {
                var builder = new EntityPanelModule.Builder();
                builder.AddMiddleFragment(_laborWorkplaceBehaviorFragment);
                return builder.Build();
            }
        }
    }
}
