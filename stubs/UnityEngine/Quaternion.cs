// Stand-in for the engine's Quaternion: a rotation about an axis.
using System;

namespace UnityEngine
{
  public struct Quaternion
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
      Vector3 unit = axis / axis.magnitude;
      double half = angle * Math.PI / 360.0;
      var sin = (float)Math.Sin(half);
      return new Quaternion(unit.x * sin, unit.y * sin, unit.z * sin, (float)Math.Cos(half));
    }
  }
}
