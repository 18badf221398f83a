/*
 * Contract for random picks: an integer range, a float range, and one element from a sequence.
 */
using System.Collections.Generic;

namespace Timberborn.Common
{
  public interface IRandomNumberGenerator
  {
    int Range(int inclusiveMin, int exclusiveMax);

    float Range(float inclusiveMin, float inclusiveMax);

    T GetEnumerableElement<T>(IEnumerable<T> enumerable);
  }
}
