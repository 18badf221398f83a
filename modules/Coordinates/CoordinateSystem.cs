using UnityEngine;

namespace Timberborn.Coordinates
{
  /// <summary>
  /// Grid coordinates have z up; world coordinates have y up.
  /// </summary>
  public static class CoordinateSystem
  {
    public static Vector3 GridToWorld(Vector3 coordinates) => new(coordinates.x, coordinates.z, coordinates.y);
  }
}
