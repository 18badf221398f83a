using UnityEngine;

namespace Timberborn.Navigation
{
  public static class NavigationCoordinateSystem
  {
    /// <summary>
    /// The grid cell holding a world position (world y is grid z).
    /// </summary>
    public static Vector3Int WorldToGridInt(Vector3 worldCoordinates) =>
      new(Mathf.FloorToInt(worldCoordinates.x), Mathf.FloorToInt(worldCoordinates.z), Mathf.FloorToInt(worldCoordinates.y));
  }
}
