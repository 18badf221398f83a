/*
 * Wraps a deserialized value. Because the constructor is private, the implicit conversion from T
 * is the only way to create one.
 */
namespace Timberborn.Persistence
{
  public class Obsoletable<T>
  {
    public T Value { get; }

    private Obsoletable(T value)
    {
      Value = value;
    }

    public static implicit operator Obsoletable<T>(T value) => new(value);
  }
}
