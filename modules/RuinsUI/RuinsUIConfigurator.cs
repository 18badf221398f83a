/*
 * Registers a singleton template module that gives scavengers a yield status and gives ruins a
 * marker, its position updater and a state describer.
 */
using Bindito.Core;
using Timberborn.Rendering;
using Timberborn.Ruins;
using Timberborn.TemplateSystem;
using Timberborn.Yielding;

namespace Timberborn.RuinsUI
{
    public class RuinsUIConfigurator : IConfigurator
    {
        public void Configure(IContainerDefinition containerDefinition)
        {
            containerDefinition.MultiBind<TemplateModule>().ToProvider(ProvideTemplateModule).AsSingleton();
        }

        private static TemplateModule ProvideTemplateModule()
        {
            TemplateModule.Builder builder = new TemplateModule.Builder();
            builder.AddDecorator<Scavenger, YieldStatus>();
            // MarkerPosition is added to each Ruin so that RuinMarkerPositionUpdater, added next,
            // can find it with GetComponent in Awake.
            builder.AddDecorator<Ruin, MarkerPosition>();
            builder.AddDecorator<Ruin, RuinMarkerPositionUpdater>();
            builder.AddDecorator<Ruin, RuinDescriber>();
            return builder.Build();
        }
    }
}
