// Stand-in for the engine's Vector3Int.
using System;

namespace UnityEngine
{
  public struct Vector3Int : IEquatable<Vector3Int>
  {
    public Vector3Int(int x, int y, int z)
    {
      this.x = x;
      this.y = y;
      this.z = z;
    }

    /// <summary>
    /// Read-only here, while Unity's Vector3Int lets x, y and z be set.
    /// </summary>
    public int x { get; }

    public int y { get; }

    public int z { get; }

    public static Vector3Int zero => new Vector3Int(0, 0, 0);

    public static Vector3Int one => new Vector3Int(1, 1, 1);

    public static Vector3Int Min(Vector3Int lhs, Vector3Int rhs) =>
      new Vector3Int(Math.Min(lhs.x, rhs.x), Math.Min(lhs.y, rhs.y), Math.Min(lhs.z, rhs.z));

    public static Vector3Int Max(Vector3Int lhs, Vector3Int rhs) =>
      new Vector3Int(Math.Max(lhs.x, rhs.x), Math.Max(lhs.y, rhs.y), Math.Max(lhs.z, rhs.z));

    public static Vector3Int operator +(Vector3Int a, Vector3Int b) => new Vector3Int(a.x + b.x, a.y + b.y, a.z + b.z);

    public static bool operator ==(Vector3Int lhs, Vector3Int rhs) => lhs.x == rhs.x && lhs.y == rhs.y && lhs.z == rhs.z;

    public static bool operator !=(Vector3Int lhs, Vector3Int rhs) => !(lhs == rhs);

    public static implicit operator Vector3(Vector3Int v) => new Vector3(v.x, v.y, v.z);

    public bool Equals(Vector3Int other) => this == other;

    public override bool Equals(object other) => other is Vector3Int v && this == v;

    public override int GetHashCode() => HashCode.Combine(x, y, z);
  }
}
