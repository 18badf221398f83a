/*
 * Read-only counts per good: stock, reserved capacity, and stock not yet reserved.
 */
using Timberborn.Goods;

namespace Timberborn.InventorySystem
{
  public interface IAmountProvider
  {
    int AmountInStock(GoodSpecification good);

    int ReservedCapacity(GoodSpecification good);

    int UnreservedAmountInStock(GoodSpecification good);
  }
}
