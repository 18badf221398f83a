/*
 * Contract for a singleton that writes its state through an ISingletonSaver.
 */
namespace Timberborn.Persistence
{
  public interface ISaveableSingleton
  {
    void Save(ISingletonSaver singletonSaver);
  }
}
