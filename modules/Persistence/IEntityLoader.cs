/*
 * Read side of per-entity persistence: checks for a component's saved data by key and opens it.
 */
namespace Timberborn.Persistence
{
  public interface IEntityLoader
  {
    bool HasComponent(ComponentKey key);

    IObjectLoader GetComponent(ComponentKey key);
  }
}
