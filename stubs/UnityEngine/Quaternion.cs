// Stand-in for the engine's Quaternion: rotations composed and applied to vectors.
using System;

namespace UnityEngine
{
  public struct Quaternion : IEquatable<Quaternion>
  {
    public float x;
    public float y;
    public float z;
    public float w;

    public Quaternion(float x, float y, float z, float w)
    {
      this.x = x;
      this.y = y;
      this.z = z;
      this.w = w;
    }

    public static Quaternion identity => new Quaternion(0, 0, 0, 1);

    public static Quaternion AngleAxis(float angle, Vector3 axis)
    {
      Vector3 unit = axis.normalized;
      double half = angle * Math.PI / 360.0;
      var sin = (float)Math.Sin(half);
      return new Quaternion(unit.x * sin, unit.y * sin, unit.z * sin, (float)Math.Cos(half));
    }

    public static Quaternion Euler(float x, float y, float z) =>
      AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);

    public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

    public static Quaternion operator *(Quaternion a, Quaternion b) =>
      new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                     a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
                     a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
                     a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

    public static Vector3 operator *(Quaternion rotation, Vector3 point)
    {
      var axis = new Vector3(rotation.x, rotation.y, rotation.z);
      Vector3 t = Vector3.Cross(axis, point) * 2f;
      return point + t * rotation.w + Vector3.Cross(axis, t);
    }

    public static bool operator ==(Quaternion lhs, Quaternion rhs) =>
      lhs.x * rhs.x + lhs.y * rhs.y + lhs.z * rhs.z + lhs.w * rhs.w > 0.999999f;

    public static bool operator !=(Quaternion lhs, Quaternion rhs) => !(lhs == rhs);

    public bool Equals(Quaternion other) =>
      x.Equals(other.x) && y.Equals(other.y) && z.Equals(other.z) && w.Equals(other.w);

    public override bool Equals(object other) => other is Quaternion q && Equals(q);

    public override int GetHashCode() => HashCode.Combine(x, y, z, w);

    public override string ToString() => $"({x:F5}, {y:F5}, {z:F5}, {w:F5})";
  }
}
