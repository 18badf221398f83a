/*
 * Floors world coordinates to a grid cell and swaps y and z, so (1.7, 2.2, -0.3) gives (1, -1, 2).
 */
using UnityEngine;

namespace Timberborn.Navigation
{
  public static class NavigationCoordinateSystem
  {
    public static Vector3Int WorldToGridInt(Vector3 worldCoordinates) =>
      new(Mathf.FloorToInt(worldCoordinates.x), Mathf.FloorToInt(worldCoordinates.z), Mathf.FloorToInt(worldCoordinates.y));
  }
}
