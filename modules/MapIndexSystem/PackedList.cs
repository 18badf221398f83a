/*
 * Text form of a packed array; T only tags its element type.
 */
namespace Timberborn.MapIndexSystem
{
  public class PackedList<T>
  {
    public PackedList(string value)
    {
      Value = value;
    }

    public string Value { get; }
  }
}
