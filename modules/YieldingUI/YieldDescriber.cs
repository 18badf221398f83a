/*
 * Builds the tooltip-style text for a yield as one string, with a header line from the caller's
 * action label and the described good amount, then the good's effect text written without
 * repeating its name.
 */
using System.Text;
using Timberborn.Effects;
using Timberborn.GoodsUI;
using Timberborn.Goods;

namespace Timberborn.YieldingUI
{
    public class YieldDescriber
    {
        private readonly GoodEffectDescriber _goodEffectDescriber;

        private readonly GoodDescriber _goodDescriber;

        public YieldDescriber(GoodEffectDescriber goodEffectDescriber, GoodDescriber goodDescriber)
        {
            _goodEffectDescriber = goodEffectDescriber;
            _goodDescriber = goodDescriber;
        }

        public string Describe(GoodAmount yield, string action)
        {
            var stringBuilder = new StringBuilder();
            // AppendLine ends the header, so the effect text starts on a new line, e.g. "Cut: "
            // plus the amount description.
            stringBuilder.AppendLine(action + ": " + _goodDescriber.Describe(yield));
            _goodEffectDescriber.DescribeEffectWithoutGoodName(yield.GoodSpecification, stringBuilder);
            return stringBuilder.ToString();
        }
    }
}
