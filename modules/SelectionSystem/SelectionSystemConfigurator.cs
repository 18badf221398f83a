/*
 * Registers SelectionManager and Highlighter as singletons, so every user shares one current
 * selection.
 */
using Bindito.Core;

namespace Timberborn.SelectionSystem
{
  public class SelectionSystemConfigurator : IConfigurator
  {
    public void Configure(IContainerDefinition containerDefinition)
    {
      containerDefinition.Bind<SelectionManager>().AsSingleton();
      containerDefinition.Bind<Highlighter>().AsSingleton();
    }
  }
}
