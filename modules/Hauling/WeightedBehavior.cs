/*
 * Immutable pair of a WorkplaceBehavior and the float weight a haul behavior provider gives it.
 */
using Timberborn.WorkSystem;

namespace Timberborn.Hauling
{
  public class WeightedBehavior
  {
    public WeightedBehavior(float weight, WorkplaceBehavior behavior)
    {
      Weight = weight;
      Behavior = behavior;
    }

    public float Weight { get; }

    public WorkplaceBehavior Behavior { get; }
  }
}
