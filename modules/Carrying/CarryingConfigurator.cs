/*
 * Registers CarryAmountCalculator as a single shared instance in the container.
 */
using Bindito.Core;

namespace Timberborn.Carrying
{
  public class CarryingConfigurator : IConfigurator
  {
    public void Configure(IContainerDefinition containerDefinition)
    {
      containerDefinition.Bind<CarryAmountCalculator>().AsSingleton();
    }
  }
}
