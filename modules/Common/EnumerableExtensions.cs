/*
 * Small collection helpers: an emptiness test, index loops without LINQ for lists and arrays,
 * read-only wrapping and single-item sequences.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Timberborn.Common
{
  public static class EnumerableExtensions
  {
    public static bool IsEmpty<T>(this IEnumerable<T> enumerable) => !enumerable.Any();

    /// <summary>
    /// Stops at the first match; an empty list gives false without calling the predicate.
    /// </summary>
    public static bool FastAny<T>(this IReadOnlyList<T> list, Predicate<T> predicate)
    {
      for (var index = 0; index < list.Count; index++)
      {
        if (predicate(list[index]))
        {
          return true;
        }
      }
      return false;
    }

    public static bool FastContains<T>(this T[] array, T item)
    {
      // The default equality comparer lets a null item match a null element.
      var comparer = EqualityComparer<T>.Default;
      for (var index = 0; index < array.Length; index++)
      {
        if (comparer.Equals(array[index], item))
        {
          return true;
        }
      }
      return false;
    }

    public static ReadOnlyList<T> AsReadOnlyList<T>(this List<T> list) => new(list);

    /// <summary>
    /// Lazy: the item is yielded only when enumerated, once per enumeration.
    /// </summary>
    public static IEnumerable<T> One<T>(this T item)
    {
      yield return item;
    }
  }
}
