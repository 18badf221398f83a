/*
 * Appends one line per consumption effect of a good, giving the localized need name and its signed
 * points; every line, including the last, ends in a newline.
 */
using System.Globalization;
using System.Text;
using Timberborn.Goods;
using Timberborn.Localization;
using Timberborn.NeedSpecifications;

namespace Timberborn.Effects
{
  public class GoodEffectDescriber
  {
    private static readonly string NeedLocKeyPrefix = "Needs.";
    private readonly ILoc _loc;

    public GoodEffectDescriber(ILoc loc)
    {
      _loc = loc;
    }

    public void DescribeEffectWithoutGoodName(GoodSpecification good, StringBuilder description)
    {
      foreach (InstantEffectSpecification effect in good.ConsumptionEffects)
      {
        // Positive values and zero get a plus sign and up to two decimals in invariant culture:
        // 0.5 gives +0.5, -1.25 gives -1.25, and 0 gives +0.
        string points = effect.Points.ToString("+0.##;-0.##", CultureInfo.InvariantCulture);
        description.AppendLine($"{_loc.T(NeedLocKeyPrefix + effect.NeedId)} {points}");
      }
    }
  }
}
