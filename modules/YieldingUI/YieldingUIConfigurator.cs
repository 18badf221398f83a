/*
 * Registers YieldDescriber as a singleton, so every dependent resolving it shares one instance.
 */
using Bindito.Core;

namespace Timberborn.YieldingUI
{
    public class YieldingUIConfigurator : IConfigurator
    {
        public void Configure(IContainerDefinition containerDefinition)
        {
            containerDefinition.Bind<YieldDescriber>().AsSingleton();
        }
    }
}
