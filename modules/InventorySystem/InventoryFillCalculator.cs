/*
 * Measures the stock of output goods against capacity as a fraction, so 30 stocked output units in
 * a capacity of 120 give 0.25.
 */
using System.Linq;

namespace Timberborn.InventorySystem
{
  public class InventoryFillCalculator
  {
    public float GetInStockOutputFillPercentage(Inventory inventory) =>
      (float)inventory.OutputGoods.Sum(inventory.AmountInStock) / inventory.Capacity;
  }
}
