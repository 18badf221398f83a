/*
 * Binds the WalkerDebugger instance taken from this configurator's prefab into the dependency
 * container.
 */
using Bindito.Core;
using Bindito.Unity;

namespace Timberborn.WalkingSystemUI
{
  public class WalkingSystemUIConfigurator : PrefabConfigurator
  {
    public override void Configure(IContainerDefinition containerDefinition) => containerDefinition.Bind<WalkerDebugger>().ToInstance(this.GetInstanceFromPrefab<WalkerDebugger>());
  }
}
