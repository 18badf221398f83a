/*
 * Registers one shared ToolPanel, which builds itself from the bound modules.
 */
using Bindito.Core;

namespace Timberborn.ToolPanelSystem
{
  public class ToolPanelSystemConfigurator : IConfigurator
  {
    public void Configure(IContainerDefinition containerDefinition)
    {
      containerDefinition.Bind<ToolPanel>().AsSingleton();
    }
  }
}
