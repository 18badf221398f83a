/*
 * Workplace behavior that has the agent bring goods to this building's own GoodDesirer, keeping
 * the agent for another tick only when a delivery was reserved.
 */
using Timberborn.BehaviorSystem;
using Timberborn.WorkSystem;
using UnityEngine;

namespace Timberborn.StockKeeping
{
  public class BringDesiredGoodWorkplaceBehavior : WorkplaceBehavior
  {
    private GoodDesirer _goodDesirer;

    private void Awake() => 
      _goodDesirer = GetComponent<GoodDesirer>();

    public override Decision Decide(GameObject agent)
    {
      var desiredGoodBringer = agent.GetComponent<DesiredGoodBringer>();
      return _goodDesirer.LacksDesiredGoods && desiredGoodBringer.BringDesiredGoods(_goodDesirer)
        ? Decision.ReleaseNextTick()
        : Decision.ReleaseNow();
    }
  }
}
