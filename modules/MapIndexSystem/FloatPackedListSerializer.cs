/*
 * Converts floats to and from text with the invariant culture, so 1.5 is written as 1.5 on every
 * locale.
 */
using System.Globalization;

namespace Timberborn.MapIndexSystem
{
  internal class FloatPackedListSerializer : PackedListSerializer<float>
  {
    protected override string Serialize(float value) => value.ToString(CultureInfo.InvariantCulture);

    protected override float Deserialize(string value) => float.Parse(value, CultureInfo.InvariantCulture);
  }
}
