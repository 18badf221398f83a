using Bindito.Core;

namespace Timberborn.EntityPanelSystem
{
  public class EntityPanelSystemConfigurator : IConfigurator
  {
    public void Configure(IContainerDefinition containerDefinition)
    {
      containerDefinition.Bind<EntityPanel>().AsSingleton();
      containerDefinition.Bind<EntityStateDescriptionService>().AsSingleton();
      containerDefinition.Bind<EntityBadgeService>().AsSingleton();
      containerDefinition.Bind<SortableEntityNameUpdater>().AsSingleton();
    }
  }
}
