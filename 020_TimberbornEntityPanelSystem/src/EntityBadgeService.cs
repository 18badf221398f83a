using Timberborn.EntitySystem;

namespace Timberborn.EntityPanelSystem
{
  public class EntityBadgeService
  {
    // An entity without a badge goes by its object's name.
    public string GetEntityName(EntityComponent entityComponent)
    {
      IEntityBadge entityBadge = entityComponent.GetComponentFast<IEntityBadge>();
      return entityBadge != null ? entityBadge.GetEntityName() : entityComponent.GameObjectFast.name;
    }
  }
}
