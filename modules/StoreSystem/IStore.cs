/*
 * Declares what a store reports: whether the game may start, and a language string.
 */
namespace Timberborn.StoreSystem
{
  public interface IStore
  {
    bool GameIsAllowedToStart { get; }

    string Language { get; }
  }
}
