/*
 * Scores a candidate source inventory for one desirer and one lacking good. The inventory picker
 * uses it as a filter, and DesiredGoodBringer then asks it for the load size. Initialize must
 * precede use, and Reset drops both references.
 */
using System;
using Timberborn.Goods;
using Timberborn.InventorySystem;
using UnityEngine;

namespace Timberborn.StockKeeping
{
  internal class GoodDesirerCalculator : IInventoryFilter
  {
    private GoodDesirer _goodDesirer;
    private GoodSpecification _lackingGood;
    
    public void Initialize(GoodDesirer goodDesirer, GoodSpecification lackingGood)
    {
      _goodDesirer = goodDesirer;
      _lackingGood = lackingGood;
    }

    public void Reset()
    {
      _goodDesirer = null;
      _lackingGood = null;
    }

    public bool InventoryIsAcceptable(Inventory inventory) => 
      AmountToTake(inventory) > 0;

    public int AmountToTake(Inventory inventory)
    {
      var otherGoodDesirer = inventory.GetComponent<GoodDesirer>();
      // A source that itself wants the good gives only its surplus, while any other source gives
      // its unreserved stock. Either amount is capped by the taker's lacking amount, and a result
      // of 0 or less makes InventoryIsAcceptable reject the source.
      var amountToTake = DesiresGood(otherGoodDesirer) ? AvailableAmountToTake(otherGoodDesirer) : inventory.UnreservedAmountInStock(_lackingGood);
      return Math.Min(amountToTake, _goodDesirer.LackingAmount(_lackingGood));
    }

    private bool DesiresGood(GoodDesirer otherGoodDesirer) =>
      otherGoodDesirer && otherGoodDesirer.DesiredAmount(_lackingGood) > 0;

    private int AvailableAmountToTake(GoodDesirer otherGoodDesirer)
    {
      var availableAmountAsTaker = _goodDesirer.AvailableAmountAsTaker(_lackingGood);
      var availableAmount = otherGoodDesirer.AvailableAmountAsGiver(_lackingGood);
      var amountInAllowedExcess = availableAmount - otherGoodDesirer.DesiredAmount(_lackingGood);
      var amountInSharedExcess = availableAmount - availableAmountAsTaker;
      // Above its own target, the giver offers the excess; otherwise the two split the difference.
      // For example, a giver holding 15 with a target of 20 and a taker holding 5 give floor(10/2)
      // = 5, leaving both at 10.
      return amountInAllowedExcess <= 0 ? Mathf.FloorToInt(amountInSharedExcess / 2f) : amountInAllowedExcess;
    }
  }
}
