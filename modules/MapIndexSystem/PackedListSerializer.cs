/*
 * Packs values as their text forms joined by single spaces and unpacks them by splitting on
 * spaces, so [1, 2.5] becomes 1 2.5. No value's text may contain a space.
 */
using System.Linq;

namespace Timberborn.MapIndexSystem
{
  public abstract class PackedListSerializer<T>
  {
    private static readonly char Separator = ' ';

    internal PackedList<T> Pack(T[] values) => new(string.Join(Separator, values.Select(Serialize)));

    internal T[] Unpack(PackedList<T> packedList) => packedList.Value.Split(Separator).Select(Deserialize).ToArray();

    protected abstract string Serialize(T value);

    protected abstract T Deserialize(string value);
  }
}
