/*
 * One grid cell of a block object: its coordinates and what it occupies there.
 */
using UnityEngine;

namespace Timberborn.BlockSystem
{
  public class Block
  {
    public Vector3Int Coordinates { get; }

    public BlockOccupations Occupations { get; }

    public Block(Vector3Int coordinates, BlockOccupations occupations)
    {
      Coordinates = coordinates;
      Occupations = occupations;
    }

    /// <summary>
    /// Copies another block's occupations onto new coordinates.
    /// </summary>
    public static Block From(Vector3Int coordinates, Block block) => new(coordinates, block.Occupations);
  }
}
