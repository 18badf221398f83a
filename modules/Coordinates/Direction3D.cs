namespace Timberborn.Coordinates
{
  /// <summary>
  /// Down, Left, Up and Right are -y, -x, +y and +x on the map seen from above; Bottom and Top are
  /// -z and +z.
  /// </summary>
  public enum Direction3D
  {
    Down,
    Left,
    Up,
    Right,
    Bottom,
    Top,
  }
}
