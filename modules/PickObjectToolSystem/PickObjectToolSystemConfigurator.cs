using Bindito.Core;

namespace Timberborn.PickObjectToolSystem
{
  public class PickObjectToolSystemConfigurator : IConfigurator
  {
    public void Configure(IContainerDefinition containerDefinition)
    {
      containerDefinition.Bind<PickObjectTool>().AsSingleton();
    }
  }
}
