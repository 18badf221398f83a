/*
 * Registers GoodEffectDescriber as a single shared instance in the container.
 */
using Bindito.Core;

namespace Timberborn.Effects
{
  public class EffectsConfigurator : IConfigurator
  {
    public void Configure(IContainerDefinition containerDefinition)
    {
      containerDefinition.Bind<GoodEffectDescriber>().AsSingleton();
    }
  }
}
