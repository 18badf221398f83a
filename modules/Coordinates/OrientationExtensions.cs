/*
 * Applies the clockwise quarter turn of an Orientation to integer and float grid coordinates, and
 * gives the matching pivot offset. The 3D variants turn only x and y and keep z unchanged. Every
 * switch throws ArgumentOutOfRangeException for a value outside the four named orientations, such
 * as an out-of-range int cast to Orientation.
 */
using System;
using UnityEngine;

namespace Timberborn.Coordinates
{
  /// <summary>
  /// Turns grid coordinates (x east, y north, z up) clockwise about the origin as seen from above.
  /// The pivot offset moves a model turned about its corner back onto the turned cells.
  /// </summary>
  public static class OrientationExtensions
  {
    /// <summary>
    /// Example: turning the unit cell [0,1]x[0,1] by Cw180 gives [-1,0]x[-1,0], and adding (1,1,0)
    /// restores it; Cw90 gives y in [-1,0], so its offset is (0,1,0).
    /// </summary>
    public static Vector3 ToPivotOffset(this Orientation orientation) =>
      orientation switch
      {
        Orientation.Cw0 => Vector3.zero,
        Orientation.Cw90 => new Vector3(0, 1, 0),
        Orientation.Cw180 => new Vector3(1, 1, 0),
        Orientation.Cw270 => new Vector3(1, 0, 0),
        _ => throw new ArgumentOutOfRangeException(nameof(orientation), orientation, null),
      };

    public static Vector3Int Transform(this Orientation orientation, Vector3Int coordinates)
    {
      var xy = orientation.Transform(new Vector2Int(coordinates.x, coordinates.y));
      return new Vector3Int(xy.x, xy.y, coordinates.z);
    }

    /// <summary>
    /// Cw90 maps (x, y) to (y, -x): a point 2 east and 1 north ends up 1 east and 2 south.
    /// </summary>
    public static Vector2Int Transform(this Orientation orientation, Vector2Int coordinates) =>
      orientation switch
      {
        Orientation.Cw0 => coordinates,
        Orientation.Cw90 => new Vector2Int(coordinates.y, -coordinates.x),
        Orientation.Cw180 => new Vector2Int(-coordinates.x, -coordinates.y),
        Orientation.Cw270 => new Vector2Int(-coordinates.y, coordinates.x),
        _ => throw new ArgumentOutOfRangeException(nameof(orientation), orientation, null),
      };

    /// <summary>
    /// Uses the same mapping as the integer version for float positions; for example, Cw270 sends
    /// (0.5, 2, 1) to (-2, 0.5, 1).
    /// </summary>
    public static Vector3 Transform(this Orientation orientation, Vector3 coordinates) =>
      orientation switch
      {
        Orientation.Cw0 => coordinates,
        Orientation.Cw90 => new Vector3(coordinates.y, -coordinates.x, coordinates.z),
        Orientation.Cw180 => new Vector3(-coordinates.x, -coordinates.y, coordinates.z),
        Orientation.Cw270 => new Vector3(-coordinates.y, coordinates.x, coordinates.z),
        _ => throw new ArgumentOutOfRangeException(nameof(orientation), orientation, null),
      };
  }
}
