/*
 * Immutable pairing of a storable good with an amount, both set once at construction.
 */
namespace Timberborn.InventorySystem
{
  public class StorableGoodAmount
  {
    public StorableGoodAmount(StorableGood storableGood, int amount)
    {
      StorableGood = storableGood;
      Amount = amount;
    }

    public StorableGood StorableGood { get; }

    public int Amount { get; }
  }
}
