/*
 * Marker interface with no members, implemented by executor components.
 */
namespace Timberborn.BehaviorSystem
{
  public interface IExecutor
  {
  }
}
