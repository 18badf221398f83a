/*
 * Opens a saver for one singleton's data by key.
 */
namespace Timberborn.Persistence
{
  public interface ISingletonSaver
  {
    IObjectSaver GetSingleton(SingletonKey key);
  }
}
