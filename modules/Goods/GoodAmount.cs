/*
 * Immutable pairing of a good's specification and an integer amount, used for stock, transfers and
 * saved storage.
 */
namespace Timberborn.Goods
{
  public readonly struct GoodAmount
  {
    public GoodAmount(GoodSpecification goodSpecification, int amount)
    {
      GoodSpecification = goodSpecification;
      Amount = amount;
    }

    public GoodSpecification GoodSpecification { get; }

    public int Amount { get; }
  }
}
