/*
 * Gets an entity's display name from its IEntityBadge when one is attached, and otherwise from the
 * GameObject's name.
 */
using Timberborn.EntitySystem;

namespace Timberborn.EntityPanelSystem
{
  public class EntityBadgeService
  {
    public string GetEntityName(EntityComponent entityComponent)
    {
      IEntityBadge entityBadge = entityComponent.GetComponentFast<IEntityBadge>();
      return entityBadge != null ? entityBadge.GetEntityName() : entityComponent.GameObjectFast.name;
    }
  }
}
