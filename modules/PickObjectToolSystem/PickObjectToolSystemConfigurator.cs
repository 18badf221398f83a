/*
 * Registers the pick tool and its panel as singletons and contributes a tool panel module that
 * places the panel above the common footer. Because the panel is a singleton, the provider
 * receives the same instance the tool shows and hides.
 */
using Bindito.Core;
using Timberborn.ToolPanelSystem;

namespace Timberborn.PickObjectToolSystem
{
  public class PickObjectToolSystemConfigurator : IConfigurator
  {
    public void Configure(IContainerDefinition containerDefinition)
    {
      containerDefinition.Bind<PickObjectTool>().AsSingleton();
      containerDefinition.Bind<PickObjectToolPanel>().AsSingleton();
      containerDefinition.MultiBind<ToolPanelModule>().ToProvider<ToolPanelModuleProvider>().AsSingleton();
    }

    /// <summary>
    /// Each call to Get builds a new module that holds the same injected panel fragment.
    /// </summary>
    private class ToolPanelModuleProvider : IProvider<ToolPanelModule>
    {
      private readonly PickObjectToolPanel _pickObjectToolPanel;

      public ToolPanelModuleProvider(PickObjectToolPanel pickObjectToolPanel)
      {
        _pickObjectToolPanel = pickObjectToolPanel;
      }

      public ToolPanelModule Get()
      {
        ToolPanelModule.Builder builder = new ToolPanelModule.Builder();
        builder.AddFragment(_pickObjectToolPanel, ToolPanelSection.AboveCommonFooter);
        return builder.Build();
      }
    }
  }
}
