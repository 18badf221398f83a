/*
 * Contract for an entity that writes and reads its component data through entity savers and
 * loaders.
 */
namespace Timberborn.Persistence
{
  public interface IPersistentEntity
  {
    void Save(IEntitySaver entitySaver);

    void Load(IEntityLoader entityLoader);
  }
}
