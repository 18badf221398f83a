/*
 * Converts a WaterFlow to and from text for packed lists. It writes the four sides in the order
 * bottom, left, top, right, joined by colons, and reads them back in that same order.
 */
using System;
using System.Globalization;
using Timberborn.MapIndexSystem;

namespace Timberborn.WaterSystem
{
    internal class WaterFlowPackedListSerializer : PackedListSerializer<WaterFlow>
    {
        private static readonly char Separator = ':';

        protected override string Serialize(WaterFlow value)
        {
            // For example, Bottom 0, Left 0.5, Top 1.25, Right 0 gives "0:0.5:1.25:0".
            return FormattableString.Invariant($"{value.Bottom}{Separator}{value.Left}{Separator}{value.Top}{Separator}{value.Right}");
        }
        
        protected override WaterFlow Deserialize(string value)
        {
            // Expects exactly four parts; parsing uses the invariant culture, as does formatting
            // above.
            var splits = value.Split(Separator);
            // The split order must match Serialize; any mismatch would assign values to the wrong
            // sides.
            return new WaterFlow
            {
                Bottom = float.Parse(splits[0], CultureInfo.InvariantCulture),
                Left = float.Parse(splits[1], CultureInfo.InvariantCulture),
                Top = float.Parse(splits[2], CultureInfo.InvariantCulture),
                Right = float.Parse(splits[3], CultureInfo.InvariantCulture)
            };
        }
    }
}
