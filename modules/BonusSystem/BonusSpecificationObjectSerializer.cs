/*
 * Saves a BonusSpecification as two properties, Type and MultiplierDelta, and Deserialize rebuilds
 * it from the same keys.
 */
using Timberborn.Persistence;

namespace Timberborn.BonusSystem
{
  public class BonusSpecificationObjectSerializer : IObjectSerializer<BonusSpecification>
  {
    private static readonly PropertyKey<BonusType> TypeKey = new("Type");
    private static readonly PropertyKey<float> MultiplierDeltaKey = new("MultiplierDelta");

    public void Serialize(BonusSpecification value, IObjectSaver objectSaver)
    {
      objectSaver.Set(TypeKey, value.Type);
      objectSaver.Set(MultiplierDeltaKey, value.MultiplierDelta);
    }

    /// <summary>
    /// Returns a plain BonusSpecification, which converts implicitly to Obsoletable.
    /// </summary>
    public Obsoletable<BonusSpecification> Deserialize(IObjectLoader objectLoader) =>
      new BonusSpecification(objectLoader.Get(TypeKey), objectLoader.Get(MultiplierDeltaKey));
  }
}
