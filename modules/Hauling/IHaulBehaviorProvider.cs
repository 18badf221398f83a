/*
 * Supplies workplace behaviors, each paired with a weight, for hauling.
 */
using System.Collections.Generic;

namespace Timberborn.Hauling
{
  public interface IHaulBehaviorProvider
  {
    IEnumerable<WeightedBehavior> GetWeightedBehaviors();
  }
}
