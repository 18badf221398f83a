/*
 * Forwards stock and capacity reservations to the given inventory, which adds the amount to its
 * reserved stock or reserved capacity.
 */
using Timberborn.Goods;
using UnityEngine;

namespace Timberborn.InventorySystem
{
  public class GoodReserver : MonoBehaviour
  {
    public void ReserveExactStockAmount(Inventory inventory, GoodAmount goodAmount)
    {
      inventory.ReserveStock(goodAmount);
    }

    public void ReserveCapacity(Inventory inventory, GoodAmount goodAmount)
    {
      inventory.ReserveCapacity(goodAmount);
    }
  }
}
