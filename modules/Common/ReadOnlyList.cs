/*
 * Struct wrapper that exposes a list only for enumeration; it keeps the same list reference, so
 * later changes to that list show through.
 */
using System.Collections;
using System.Collections.Generic;

namespace Timberborn.Common
{
  public readonly struct ReadOnlyList<T> : IEnumerable<T>
  {
    private readonly List<T> _list;

    public ReadOnlyList(List<T> list)
    {
      _list = list;
    }

    public IEnumerator<T> GetEnumerator() => _list.GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
  }
}
