/*
 * Translates each occupation preset into the BlockOccupations flag set it stands for. Compound
 * presets are built with bitwise OR. Full and None map to their own flag values rather than to a
 * combination.
 */
using System;

namespace Timberborn.BlockSystem
{
  public static class BlockOccupationSpecificationExtensions
  {
    public static BlockOccupations ToBlockOccupations(
      this BlockOccupationSpecification blockOccupationSpecification)
    {
      switch (blockOccupationSpecification)
      {
        case BlockOccupationSpecification.Full:
          return BlockOccupations.Full;
        case BlockOccupationSpecification.None:
          return BlockOccupations.None;
        case BlockOccupationSpecification.TopAndCorners:
          return BlockOccupations.Top | BlockOccupations.Corners;
        case BlockOccupationSpecification.BottomAndFloor:
          return BlockOccupations.Floor | BlockOccupations.Bottom;
        case BlockOccupationSpecification.Floor:
          return BlockOccupations.Floor;
        case BlockOccupationSpecification.TopAndBottom:
          return BlockOccupations.Bottom | BlockOccupations.Top;
        case BlockOccupationSpecification.Corners:
          return BlockOccupations.Corners;
        // FullExceptCorners is Floor, Bottom and Top together, and FullExceptTop swaps Top for
        // Corners.
        case BlockOccupationSpecification.FullExceptCorners:
          return BlockOccupations.Floor | BlockOccupations.Bottom | BlockOccupations.Top;
        case BlockOccupationSpecification.FullExceptTop:
          return BlockOccupations.Floor | BlockOccupations.Bottom | BlockOccupations.Corners;
        case BlockOccupationSpecification.Top:
          return BlockOccupations.Top;
        default:
          // A value outside the named members, such as a cast integer, throws instead of mapping
          // to no occupation.
          throw new ArgumentOutOfRangeException(nameof (blockOccupationSpecification), blockOccupationSpecification, null);
      }
    }
  }
}
