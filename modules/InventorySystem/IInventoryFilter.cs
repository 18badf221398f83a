/*
 * Predicate that ClosestInventoryPicker applies to otherwise suitable supply inventories.
 */
namespace Timberborn.InventorySystem
{
  public interface IInventoryFilter
  {
    bool InventoryIsAcceptable(Inventory inventory);
  }
}
