// Stand-in for the engine's Color.
using System;

namespace UnityEngine
{
  public struct Color : IEquatable<Color>
  {
    public float r;
    public float g;
    public float b;
    public float a;

    public Color(float r, float g, float b, float a)
    {
      this.r = r;
      this.g = g;
      this.b = b;
      this.a = a;
    }

    public Color(float r, float g, float b) : this(r, g, b, 1f)
    {
    }

    public static Color white => new Color(1, 1, 1);

    public static Color black => new Color(0, 0, 0);

    public static Color red => new Color(1, 0, 0);

    public static Color green => new Color(0, 1, 0);

    public static Color blue => new Color(0, 0, 1);

    public static Color yellow => new Color(1, 0.92156863f, 0.015686275f);

    public static Color clear => new Color(0, 0, 0, 0);

    public static bool operator ==(Color lhs, Color rhs) => lhs.Equals(rhs);

    public static bool operator !=(Color lhs, Color rhs) => !(lhs == rhs);

    public bool Equals(Color other) => r.Equals(other.r) && g.Equals(other.g) && b.Equals(other.b) && a.Equals(other.a);

    public override bool Equals(object other) => other is Color c && Equals(c);

    public override int GetHashCode() => HashCode.Combine(r, g, b, a);

    public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
  }
}
