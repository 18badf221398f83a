/*
 * Abstract base shared by labor behaviors; it adds nothing to Behavior.
 */
using Timberborn.BehaviorSystem;

namespace Timberborn.LaborSystem
{
  public abstract class LaborBehavior : Behavior
  {
  }
}
