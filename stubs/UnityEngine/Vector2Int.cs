// Stand-in for the engine's Vector2Int.
using System;

namespace UnityEngine
{
  public struct Vector2Int : IEquatable<Vector2Int>
  {
    public Vector2Int(int x, int y)
    {
      this.x = x;
      this.y = y;
    }

    /// <summary>
    /// Read-only here, while Unity's Vector2Int lets x and y be set.
    /// </summary>
    public int x { get; }

    public int y { get; }

    public static Vector2Int zero => new Vector2Int(0, 0);

    public static Vector2Int operator +(Vector2Int a, Vector2Int b) => new Vector2Int(a.x + b.x, a.y + b.y);

    public static bool operator ==(Vector2Int lhs, Vector2Int rhs) => lhs.x == rhs.x && lhs.y == rhs.y;

    public static bool operator !=(Vector2Int lhs, Vector2Int rhs) => !(lhs == rhs);

    public bool Equals(Vector2Int other) => this == other;

    public override bool Equals(object other) => other is Vector2Int v && this == v;

    public override int GetHashCode() => HashCode.Combine(x, y);
  }
}
