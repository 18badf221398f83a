// Stand-in for the engine's inline style: only display.
namespace UnityEngine.UIElements
{
  public enum DisplayStyle
  {
    Flex,
    None
  }

  public class InlineStyle
  {
    public StyleEnum<DisplayStyle> display { get; set; }
  }

  /// <summary>
  /// Holds only a value; Unity's StyleEnum also carries a StyleKeyword.
  /// </summary>
  public struct StyleEnum<T> where T : struct
  {
    public StyleEnum(T value) => this.value = value;

    public T value { get; }

    public static implicit operator StyleEnum<T>(T value) => new StyleEnum<T>(value);

    public static bool operator ==(StyleEnum<T> lhs, StyleEnum<T> rhs) => lhs.value.Equals(rhs.value);

    public static bool operator !=(StyleEnum<T> lhs, StyleEnum<T> rhs) => !(lhs == rhs);

    public override bool Equals(object obj) => obj is StyleEnum<T> other && this == other;

    public override int GetHashCode() => value.GetHashCode();
  }
}
