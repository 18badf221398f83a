/*
 * Preset combinations of occupied block parts; the extension class maps each one to
 * BlockOccupations flags.
 */
namespace Timberborn.BlockSystem
{
  public enum BlockOccupationSpecification
  {
    Full,
    None,
    TopAndCorners,
    BottomAndFloor,
    Floor,
    TopAndBottom,
    Corners,
    FullExceptCorners,
    FullExceptTop,
    Top,
  }
}
