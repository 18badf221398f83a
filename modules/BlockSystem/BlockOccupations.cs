using System;

namespace Timberborn.BlockSystem
{
  /// <summary>
  /// The parts of a block cell that an object fills.
  /// </summary>
  [Flags]
  public enum BlockOccupations
  {
    None = 0,
    Floor = 1,
    Bottom = 2,
    Top = 4,
    Corners = 8,
    Full = Floor | Bottom | Top | Corners,
  }
}
