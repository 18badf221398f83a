/*
 * Registers AlertPanel as a single shared instance in the container.
 */
using Bindito.Core;

namespace Timberborn.AlertPanelSystem
{
  public class AlertPanelSystemConfigurator : IConfigurator
  {
    public void Configure(IContainerDefinition containerDefinition)
    {
      containerDefinition.Bind<AlertPanel>().AsSingleton();
    }
  }
}
