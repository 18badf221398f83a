/*
 * Enumeration of 3D directions, with Top as its only value.
 */
namespace Timberborn.Coordinates
{
  public enum Direction3D
  {
    Top,
  }
}
