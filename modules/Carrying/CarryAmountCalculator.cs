/*
 * Caps a carried amount by both lifting capacity and the inventory's unreserved capacity for that
 * good.
 */
using System;
using Timberborn.Goods;
using Timberborn.InventorySystem;

namespace Timberborn.Carrying
{
  public class CarryAmountCalculator
  {
    public GoodAmount AmountToCarry(int liftingCapacity, GoodAmount goodAmount, Inventory inventory)
    {
      // For example, capacity 5, request 8 and unreserved capacity 3 give min(min(5, 8), 3) = 3.
      int amount = Math.Min(liftingCapacity, goodAmount.Amount);
      return new GoodAmount(goodAmount.GoodSpecification,
                            Math.Min(amount, inventory.UnreservedCapacity(goodAmount.GoodSpecification)));
    }
  }
}
