/*
 * Grid blocks of one object; the constructor enumerates the given sequence once into a list.
 */
using System.Collections.Generic;
using System.Linq;

namespace Timberborn.BlockSystem
{
  public class PositionedBlocks
  {
    public IReadOnlyList<Block> Blocks { get; }

    public PositionedBlocks(IEnumerable<Block> blocks)
    {
      Blocks = blocks.ToList();
    }

    /// <summary>
    /// Skips blocks without occupations, as BlockService.Add does.
    /// </summary>
    public IEnumerable<UnityEngine.Vector3Int> GetOccupiedCoordinates() =>
      Blocks.Where(block => block.Occupations != BlockOccupations.None).Select(block => block.Coordinates);
  }
}
