/*
 * Singleton hook called after every ILoadableSingleton has loaded.
 */
namespace Timberborn.SingletonSystem
{
  public interface IPostLoadableSingleton
  {
    void PostLoad();
  }
}
