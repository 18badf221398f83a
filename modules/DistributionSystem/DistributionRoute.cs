/*
 * Immutable link from a post to a drop-off point for one good, created only inside its assembly,
 * with derived problem and pause checks.
 */
using Timberborn.BuildingsBlocking;
using Timberborn.Goods;
using UnityEngine;

namespace Timberborn.DistributionSystem
{
  public class DistributionRoute
  {
    internal DistributionRoute(DistributionPost start, DropOffPoint end, GoodSpecification good)
    {
      Start = start;
      End = end;
      Good = good;
    }

    public DistributionPost Start { get; }

    public DropOffPoint End { get; }

    public GoodSpecification Good { get; }

    public bool HasProblemInstant => !Start.CanCompleteRoute(End);

    public bool IsPaused => IsBuildingPaused(Start) || IsBuildingPaused(End);

    private static bool IsBuildingPaused(Component building)
    {
      PausableBuilding pausableBuilding = building.GetComponent<PausableBuilding>();
      // A building without a PausableBuilding never counts as paused; if either end is paused, the
      // route is paused.
      return pausableBuilding && pausableBuilding.Paused;
    }
  }
}
