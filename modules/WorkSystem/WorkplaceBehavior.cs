/*
 * Declares an abstract Behavior subclass that adds no members of its own.
 */
using Timberborn.BehaviorSystem;

namespace Timberborn.WorkSystem
{
  public abstract class WorkplaceBehavior : Behavior
  {
  }
}
