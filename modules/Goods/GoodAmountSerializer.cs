/*
 * Saves a GoodAmount as the good's id plus the amount. On load it rebuilds the value by looking
 * the id up in the good service.
 */
using Timberborn.Persistence;

namespace Timberborn.Goods
{
  public class GoodAmountSerializer : IObjectSerializer<GoodAmount>
  {
    private static readonly PropertyKey<string> GoodKey = new("Good");
    private static readonly PropertyKey<int> AmountKey = new("Amount");
    private readonly IGoodService _goodService;

    public GoodAmountSerializer(IGoodService goodService)
    {
      _goodService = goodService;
    }

    public void Serialize(GoodAmount value, IObjectSaver objectSaver)
    {
      objectSaver.Set(GoodKey, value.GoodSpecification.Id);
      objectSaver.Set(AmountKey, value.Amount);
    }

    /// <summary>
    /// An id that is missing from the good list makes GetGood throw here.
    /// </summary>
    public Obsoletable<GoodAmount> Deserialize(IObjectLoader objectLoader) =>
      new GoodAmount(_goodService.GetGood(objectLoader.Get(GoodKey)), objectLoader.Get(AmountKey));
  }
}
