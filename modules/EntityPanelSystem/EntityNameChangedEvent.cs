/*
 * Carries the entity whose name changed, so the event-bus handler can refresh that entity's sort
 * key.
 */
using Timberborn.EntitySystem;

namespace Timberborn.EntityPanelSystem
{
  public class EntityNameChangedEvent
  {
    public EntityComponent Entity { get; }

    public EntityNameChangedEvent(EntityComponent entity)
    {
      Entity = entity;
    }
  }
}
