/*
 * Registers the informational row factory as a single shared instance for the inventory UI.
 */
using Bindito.Core;

namespace Timberborn.InventorySystemUI
{
  public class InventorySystemUIConfigurator : IConfigurator
  {
    public void Configure(IContainerDefinition containerDefinition)
    {
      containerDefinition.Bind<InformationalRowsFactory>().AsSingleton();
    }
  }
}
