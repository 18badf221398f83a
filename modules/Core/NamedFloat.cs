/*
 * Immutable pairing of a name string with a float value.
 */
namespace Timberborn.Core
{
  public readonly struct NamedFloat
  {
    public string Name { get; }
    public float Value { get; }

    public NamedFloat(string name, float value)
    {
      Name = name;
      Value = value;
    }
  }
}
