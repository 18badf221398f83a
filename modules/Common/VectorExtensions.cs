/*
 * Converts between 3D and 2D integer grid coordinates: XY lazily drops z, so (3,4,5) becomes
 * (3,4), and XYZ adds z 0.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Timberborn.Common
{
  public static class VectorExtensions
  {
    public static IEnumerable<Vector2Int> XY(this IEnumerable<Vector3Int> coordinates) =>
      coordinates.Select(coordinate => new Vector2Int(coordinate.x, coordinate.y));

    public static Vector3Int XYZ(this Vector2Int coordinates) => new(coordinates.x, coordinates.y, 0);
  }
}
