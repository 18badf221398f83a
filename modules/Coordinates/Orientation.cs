/*
 * The four clockwise quarter-turn orientations that OrientationExtensions applies.
 */
namespace Timberborn.Coordinates
{
  public enum Orientation
  {
    Cw0,
    Cw90,
    Cw180,
    Cw270,
  }
}
