/*
 * Keeps, for each object, the set of goods that are switched off; every good starts out allowed.
 */
using System.Collections.Generic;
using Timberborn.Goods;
using UnityEngine;

namespace Timberborn.InventorySystem
{
  public class ToggleableGoodDisallower : MonoBehaviour
  {
    private readonly HashSet<GoodSpecification> _disallowedGoods = new();

    public bool IsDisallowed(GoodSpecification good) => _disallowedGoods.Contains(good);

    /// <summary>
    /// Idempotent: allowing a good that is already allowed, or disallowing one already disallowed,
    /// leaves the set unchanged.
    /// </summary>
    public void SetAllowed(GoodSpecification good, bool allowed)
    {
      if (allowed)
      {
        _disallowedGoods.Remove(good);
      }
      else
      {
        _disallowedGoods.Add(good);
      }
    }
  }
}
