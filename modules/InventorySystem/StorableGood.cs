/*
 * Wraps a good specification; the private constructor makes CreateAsTakeable the only way to
 * obtain one.
 */
using Timberborn.Goods;

namespace Timberborn.InventorySystem
{
  public class StorableGood
  {
    private StorableGood(GoodSpecification goodSpecification)
    {
      GoodSpecification = goodSpecification;
    }

    public GoodSpecification GoodSpecification { get; }

    public static StorableGood CreateAsTakeable(GoodSpecification good) => new(good);
  }
}
