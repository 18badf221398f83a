/*
 * Registers no bindings; Configure leaves the container definition unchanged.
 */
using Bindito.Core;
using Bindito.Unity;

namespace Timberborn.ErrorReportingUI {
    public class ErrorReportingUIConfigurator : PrefabConfigurator {
        public override void Configure(IContainerDefinition containerDefinition) {
        }
    }
}
