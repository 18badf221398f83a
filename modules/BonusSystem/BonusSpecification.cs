/*
 * Immutable pair of a BonusType and a float multiplier delta.
 */
namespace Timberborn.BonusSystem
{
  public class BonusSpecification
  {
    public BonusType Type { get; }

    public float MultiplierDelta { get; }

    public BonusSpecification(BonusType type, float multiplierDelta)
    {
      Type = type;
      MultiplierDelta = multiplierDelta;
    }
  }
}
