/*
 * Immutable pair of a minimum and a maximum value, stored without any order check.
 */
namespace Timberborn.Common
{
  public readonly struct MinMax<T>
  {
    public T Min { get; }

    public T Max { get; }

    public MinMax(T min, T max)
    {
      Min = min;
      Max = max;
    }
  }
}
