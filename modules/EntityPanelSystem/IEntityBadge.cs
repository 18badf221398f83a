/*
 * Lets a component supply the name shown for its entity through GetEntityName.
 */
namespace Timberborn.EntityPanelSystem
{
  public interface IEntityBadge
  {
    string GetEntityName();
  }
}
