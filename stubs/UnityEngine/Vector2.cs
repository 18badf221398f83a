// Stand-in for the engine's Vector2.
using System;

namespace UnityEngine
{
  public struct Vector2 : IEquatable<Vector2>
  {
    public float x;
    public float y;

    public Vector2(float x, float y)
    {
      this.x = x;
      this.y = y;
    }

    public static Vector2 zero => new Vector2(0, 0);

    public static Vector2 one => new Vector2(1, 1);

    public static Vector2 up => new Vector2(0, 1);

    public float magnitude => (float)Math.Sqrt(x * x + y * y);

    public static float Distance(Vector2 a, Vector2 b) => (a - b).magnitude;

    public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);

    public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);

    public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);

    public static Vector2 operator *(float d, Vector2 a) => a * d;

    public static bool operator ==(Vector2 lhs, Vector2 rhs) => (lhs - rhs).magnitude < 1E-05f;

    public static bool operator !=(Vector2 lhs, Vector2 rhs) => !(lhs == rhs);

    public bool Equals(Vector2 other) => x.Equals(other.x) && y.Equals(other.y);

    public override bool Equals(object other) => other is Vector2 v && Equals(v);

    public override int GetHashCode() => HashCode.Combine(x, y);

    public override string ToString() => $"({x:F2}, {y:F2})";
  }
}
