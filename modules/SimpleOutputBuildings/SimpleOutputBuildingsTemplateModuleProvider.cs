/*
 * Builds the TemplateModule that registers the injected SimpleOutputInventoryInitializer as a
 * dedicated decorator, so the initializer runs for templates carrying a SimpleOutputInventory.
 */
using Bindito.Core;
using Timberborn.TemplateSystem;

namespace Timberborn.SimpleOutputBuildings
{
  internal class SimpleOutputBuildingsTemplateModuleProvider : IProvider<TemplateModule>
  {
    private readonly SimpleOutputInventoryInitializer _simpleOutputInventoryInitializer;

    public SimpleOutputBuildingsTemplateModuleProvider(SimpleOutputInventoryInitializer simpleOutputInventoryInitializer) =>
      this._simpleOutputInventoryInitializer = simpleOutputInventoryInitializer;

    public TemplateModule Get()
    {
      TemplateModule.Builder builder = new TemplateModule.Builder();
      // The initializer's generic arguments name Inventory as the decorator type and
      // SimpleOutputInventory as its subject.
      builder.AddDedicatedDecorator(this._simpleOutputInventoryInitializer);
      return builder.Build();
    }
  }
}
