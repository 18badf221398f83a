/*
 * Labor behavior that lets a worker serve any building registered in GoodDesirerService as lacking
 * goods, not only its own workplace.
 */
using Bindito.Core;
using Timberborn.BehaviorSystem;
using Timberborn.Buildings;
using Timberborn.Common;
using Timberborn.LaborSystem;
using UnityEngine;

namespace Timberborn.StockKeeping
{
  public class BringDesiredGoodLaborBehavior : LaborBehavior
  {
    private GoodDesirerService _goodDesirerService;
    private BuildingAccessible _buildingAccessible;

    [Inject]
    public void InjectDependencies(GoodDesirerService goodDesirerService) => 
      _goodDesirerService = goodDesirerService;

    private void Awake() => 
      _buildingAccessible = GetComponent<BuildingAccessible>();

    /// <summary>
    /// Takes the first desirer that is reachable from this building and for which the agent's
    /// DesiredGoodBringer reserves a delivery. Reachability is tested first, so nothing is reserved
    /// for an unreachable target. With no such desirer the agent is released at once.
    /// </summary>
    public override Decision Decide(GameObject agent)
    {
      if (_goodDesirerService.AnyLackingGoods)
      {
        var desiredGoodBringer = agent.GetComponent<DesiredGoodBringer>();
        foreach (var goodDesirer in _goodDesirerService.GoodDesirersLackingGoods)
        {
          if (IsReachable(goodDesirer) && desiredGoodBringer.BringDesiredGoods(goodDesirer))
            return Decision.ReleaseNextTick();
        }
      }
      return Decision.ReleaseNow();
    }

    private bool IsReachable(GoodDesirer goodDesirer) =>
      _buildingAccessible.Accessible.IsReachableCachedAtThis(goodDesirer.GetEnabledComponent<Navigation.Accessible>());
  }
}
