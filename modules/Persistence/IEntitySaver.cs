/*
 * Write side of per-entity persistence: opens a saver for one component's data by key.
 */
namespace Timberborn.Persistence
{
  public interface IEntitySaver
  {
    IObjectSaver GetComponent(ComponentKey key);
  }
}
