using System;
using Timberborn.MapIndexSystem;

namespace Timberborn.WaterSystem
{
    internal class WaterFlowPackedListSerializer : PackedListSerializer<WaterFlow>
    {
        /// <summary>
        /// Field order in the text is bottom, left, top, right, and deserializing expects the same
        /// order.
        /// </summary>
        private static readonly char Separator = ':';

        protected override string Serialize(WaterFlow value)
        {
            return $"{value.Bottom}{Separator}{value.Left}{Separator}{value.Top}{Separator}{value.Right}";
        }
        
        protected override WaterFlow Deserialize(string value)
        {
            // Expects exactly four parts; parsing uses the current culture, as does formatting
            // above.
            var splits = value.Split(Separator);
            return new WaterFlow
            {
                Bottom = float.Parse(splits[0]),
                Left = float.Parse(splits[1]),
                Top = float.Parse(splits[2]),
                Right = float.Parse(splits[3])
            };
        }
    }
}
