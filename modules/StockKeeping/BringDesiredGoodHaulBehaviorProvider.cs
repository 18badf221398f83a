/*
 * Offers haulers a task to bring goods to this building's GoodDesirer, weighted by how short its
 * most lacking good is against its target. GetWeightedBehaviors yields at most one
 * BringDesiredGoodWorkplaceBehavior, and only while the desirer exists, lacks goods and has an
 * enabled inventory.
 */
using System.Collections.Generic;
using System.Linq;
using Timberborn.Common;
using Timberborn.Goods;
using Timberborn.Hauling;
using UnityEngine;

namespace Timberborn.StockKeeping
{
  public class BringDesiredGoodHaulBehaviorProvider : MonoBehaviour, IHaulBehaviorProvider
  {
    private readonly List<GoodSpecification> _lackingGoods = new();
    private GoodDesirer _goodDesirer;
    private BringDesiredGoodWorkplaceBehavior _bringDesiredGoodWorkplaceBehavior;

    private void Awake()
    {
      _goodDesirer = GetComponent<GoodDesirer>();
      _bringDesiredGoodWorkplaceBehavior = GetComponent<BringDesiredGoodWorkplaceBehavior>();
    }

    public IEnumerable<WeightedBehavior> GetWeightedBehaviors()
    {
      if (!_goodDesirer || !_goodDesirer.LacksDesiredGoods || !_goodDesirer.Inventory.enabled)
        yield break;
      
      var lackingPercentage = GetLackingPercentage();
      if (lackingPercentage > 0)
        yield return new WeightedBehavior(lackingPercentage, _bringDesiredGoodWorkplaceBehavior);
    }

    /// <summary>
    /// Returns the largest lacking fraction among the goods the desirer reports, or 0 for an empty
    /// list; the reused list is cleared first because LackingGoods only appends.
    /// </summary>
    private float GetLackingPercentage()
    {
      _lackingGoods.Clear();
      _goodDesirer.LackingGoods(_lackingGoods);
      if (!_lackingGoods.IsEmpty())
        return _lackingGoods.Max(GoodLackingPercentage);
      return 0;
    }

    /// <summary>
    /// Lacking over desired: a target of 40 with 10 missing gives 0.25.
    /// </summary>
    private float GoodLackingPercentage(GoodSpecification good) => 
      (float) _goodDesirer.LackingAmount(good) / _goodDesirer.DesiredAmount(good);
  }
}
