/*
 * Declares a configurator class that derives from ProjectConfigurator and adds no members of its
 * own.
 */
using Bindito.Core;
using Bindito.Unity;
using Timberborn.GenericStoreSystem;
using Timberborn.Language;
using Timberborn.Localization;

namespace Timberborn.Bootstrapper {
  public class BootstrapperConfigurator : ProjectConfigurator {
  }
}
