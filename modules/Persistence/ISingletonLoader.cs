/*
 * Checks for a singleton's saved data by key and opens it for reading.
 */
namespace Timberborn.Persistence
{
  public interface ISingletonLoader
  {
    bool HasSingleton(SingletonKey key);

    IObjectLoader GetSingleton(SingletonKey key);
  }
}
