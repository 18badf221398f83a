/*
 * Registers one shared ToolManager for the scene.
 */
using Bindito.Core;

namespace Timberborn.ToolSystem
{
  public class ToolSystemConfigurator : IConfigurator
  {
    public void Configure(IContainerDefinition containerDefinition)
    {
      containerDefinition.Bind<ToolManager>().AsSingleton();
    }
  }
}
