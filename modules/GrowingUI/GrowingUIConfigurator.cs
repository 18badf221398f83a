/*
 * Registers one singleton TemplateModule that pairs the Growable component with GrowableDescriber
 * as its decorator.
 */
using Bindito.Core;
using Timberborn.Growing;
using Timberborn.TemplateSystem;

namespace Timberborn.GrowingUI
{
    public class GrowingUIConfigurator : IConfigurator
    {
        public void Configure(IContainerDefinition containerDefinition)
        {
            // MultiBind lets this module be bound alongside other TemplateModule bindings rather
            // than replacing them.
            containerDefinition.MultiBind<TemplateModule>().ToProvider(ProvideTemplateModule).AsSingleton();
        }

        private static TemplateModule ProvideTemplateModule()
        {
            TemplateModule.Builder builder = new TemplateModule.Builder();
            builder.AddDecorator<Growable, GrowableDescriber>();
            return builder.Build();
        }
    }
}
