using Bindito.Core;
using Bindito.Unity;
using Timberborn.CommandLine;
using Timberborn.GenericStoreSystem;
using Timberborn.Language;
using Timberborn.Localization;
using Timberborn.SettingsSystem;

namespace Timberborn.Bootstrapper {
  /// <summary>
  /// Declares no bindings of its own; all behavior comes from ProjectConfigurator.
  /// </summary>
  public class BootstrapperConfigurator : ProjectConfigurator {
  }
}
