/*
 * Singleton hook that SingletonLifecycleService calls in its first loading pass.
 */
namespace Timberborn.SingletonSystem
{
  public interface ILoadableSingleton
  {
    void Load();
  }
}
