/*
 * Registers one shared PlayTimeService and one shared DayNightCycle for the scene.
 */
using Bindito.Core;

namespace Timberborn.TimeSystem
{
  public class TimeSystemConfigurator : IConfigurator
  {
    public void Configure(IContainerDefinition containerDefinition)
    {
      containerDefinition.Bind<PlayTimeService>().AsSingleton();
      containerDefinition.Bind<DayNightCycle>().AsSingleton();
    }
  }
}
