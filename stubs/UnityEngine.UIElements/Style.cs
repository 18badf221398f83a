// Stand-in for the engine's inline style: only display.
using System;

namespace UnityEngine.UIElements
{
  public enum DisplayStyle
  {
    Flex,
    None
  }

  public interface IStyle
  {
    StyleEnum<DisplayStyle> display { get; set; }
  }

  internal class InlineStyle : IStyle
  {
    public StyleEnum<DisplayStyle> display { get; set; }
  }

  public struct StyleEnum<T> : IEquatable<StyleEnum<T>> where T : struct, IConvertible
  {
    public StyleEnum(T value) => this.value = value;

    public T value { get; set; }

    public static implicit operator StyleEnum<T>(T value) => new StyleEnum<T>(value);

    public static bool operator ==(StyleEnum<T> lhs, StyleEnum<T> rhs) => lhs.Equals(rhs);

    public static bool operator !=(StyleEnum<T> lhs, StyleEnum<T> rhs) => !lhs.Equals(rhs);

    public bool Equals(StyleEnum<T> other) => value.Equals(other.value);

    public override bool Equals(object obj) => obj is StyleEnum<T> other && Equals(other);

    public override int GetHashCode() => value.GetHashCode();

    public override string ToString() => value.ToString();
  }
}
