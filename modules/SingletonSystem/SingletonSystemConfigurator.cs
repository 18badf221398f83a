/*
 * Registers EventBus and SingletonLifecycleService as singletons, so all registrations and posts
 * go through one bus.
 */
using Bindito.Core;

namespace Timberborn.SingletonSystem
{
  public class SingletonSystemConfigurator : IConfigurator
  {
    public void Configure(IContainerDefinition containerDefinition)
    {
      containerDefinition.Bind<EventBus>().AsSingleton();
      containerDefinition.Bind<SingletonLifecycleService>().AsSingleton();
    }
  }
}
