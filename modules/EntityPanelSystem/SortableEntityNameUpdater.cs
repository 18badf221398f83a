using Timberborn.SingletonSystem;

namespace Timberborn.EntityPanelSystem
{
  // Updated the SortableEntity's name only when an entities name is changed, as opposed to updating at each sorting event.
  internal class SortableEntityNameUpdater : ILoadableSingleton
  {
    private readonly EventBus _eventBus;

    public SortableEntityNameUpdater(EventBus eventBus)
    {
      _eventBus = eventBus;
    }

    public void Load()
    {
      // The handler below receives events only after this registration.
      _eventBus.Register(this);
    }

    [OnEvent]
    public void OnEntityNameChanged(EntityNameChangedEvent entityNameChangedEvent)
    {
      // Assumes every renamed entity carries a SortableEntity; without one this call throws.
      entityNameChangedEvent.Entity.GetComponentFast<SortableEntity>().UpdateSortableName();
    }
  }
}
