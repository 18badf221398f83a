/*
 * Registers MaterialColorer as a singleton, so all users share one strength table.
 */
using Bindito.Core;

namespace Timberborn.Rendering
{
  public class RenderingConfigurator : IConfigurator
  {
    public void Configure(IContainerDefinition containerDefinition)
    {
      containerDefinition.Bind<MaterialColorer>().AsSingleton();
    }
  }
}
