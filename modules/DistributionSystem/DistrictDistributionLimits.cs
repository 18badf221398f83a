/*
 * Stores low and optional high distribution limits per good for a district, and keeps the low
 * limit at or below any active high limit, whichever of the two is set.
 */
using System;
using System.Collections.Generic;
using Timberborn.Goods;
using UnityEngine;

namespace Timberborn.DistributionSystem
{
  public class DistrictDistributionLimits : MonoBehaviour
  {
    private static readonly int DefaultHighLimit = 100;
    private readonly Dictionary<GoodSpecification, int> _lowLimits = new();
    // Holds only the active high limits; a good without one has no upper limit.
    private readonly Dictionary<GoodSpecification, int> _highLimits = new();

    /// <summary>
    /// A good that was never given a low limit reports 0.
    /// </summary>
    public int GetLowLimit(GoodSpecification good) => _lowLimits.GetValueOrDefault(good);

    public void SetLowLimit(GoodSpecification good, int limit)
    {
      _lowLimits[good] = limit;
      // Only an active high limit is raised: with high 30, a new low of 50 makes high 50, and with
      // no high limit, none is created.
      if (TryGetHighLimit(good, out int highLimit) && highLimit < limit)
      {
        _highLimits[good] = limit;
      }
    }

    public bool TryGetHighLimit(GoodSpecification good, out int limit) => _highLimits.TryGetValue(good, out limit);

    public void SetHighLimit(GoodSpecification good, int limit)
    {
      _highLimits[good] = limit;
      if (GetLowLimit(good) > limit)
      {
        _lowLimits[good] = limit;
      }
    }

    public void ResetHighLimit(GoodSpecification good)
    {
      // Activates the high limit at 100, or at the low limit if that is larger, so a low of 150
      // gives 150.
      _highLimits[good] = Math.Max(DefaultHighLimit, GetLowLimit(good));
    }

    public void DeactivateHighLimit(GoodSpecification good)
    {
      _highLimits.Remove(good);
    }
  }
}
