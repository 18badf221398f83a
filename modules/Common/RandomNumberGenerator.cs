/*
 * Implements the random contract on one System.Random instance that every call shares.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Timberborn.Common
{
  public class RandomNumberGenerator : IRandomNumberGenerator
  {
    private readonly Random _random = new();

    public int Range(int inclusiveMin, int exclusiveMax) => _random.Next(inclusiveMin, exclusiveMax);

    /// <summary>
    /// Scales NextDouble across the span: min 2, max 4 and a draw of 0.25 give 2 + 0.25 * 2 = 2.5.
    /// </summary>
    public float Range(float inclusiveMin, float inclusiveMax) =>
      inclusiveMin + (float) _random.NextDouble() * (inclusiveMax - inclusiveMin);

    public T GetEnumerableElement<T>(IEnumerable<T> enumerable)
    {
      var elements = enumerable.ToList();
      // For an empty sequence, Range(0, 0) returns 0, so the index lookup throws.
      return elements[Range(0, elements.Count)];
    }
  }
}
