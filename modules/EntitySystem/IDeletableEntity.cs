/*
 * Hook that EntityService.Delete calls on each implementing component before the entity is
 * destroyed.
 */
namespace Timberborn.EntitySystem
{
  public interface IDeletableEntity
  {
    void DeleteEntity();
  }
}
