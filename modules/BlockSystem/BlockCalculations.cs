/*
 * Static helpers that move blocks from local footprint coordinates to grid positions by rotating
 * through an Orientation and then adding a placement origin. They also compute a bounding box over
 * blocks and offset coordinates to an orientation's pivot.
 */
using System.Collections.Generic;
using System.Linq;
using Timberborn.Coordinates;
using UnityEngine;

namespace Timberborn.BlockSystem
{
  public static class BlockCalculations
  {
    public static Block PositionBlock(
      Block block,
      Vector3Int coords,
      Orientation orientation)
    {
      return Block.From(BlockCalculations.Transform(block.Coordinates, coords, orientation), block);
    }

    public static (Vector3Int, Vector3Int) Bounds(IEnumerable<Block> blocks)
    {
      // On empty input this returns min at int.MaxValue on every axis and max at zero; max also
      // never goes below zero, because it starts there.
      Vector3Int min = new Vector3Int(int.MaxValue, int.MaxValue, int.MaxValue);
      Vector3Int max = Vector3Int.zero;
      foreach (Block block in blocks)
      {
        min = Vector3Int.Min(min, block.Coordinates);
        max = Vector3Int.Max(max, block.Coordinates);
      }
      return (min, max);
    }

    public static Vector3 Pivot(Vector3Int coordinates, Orientation orientation)
    {
      return (Vector3) coordinates + orientation.ToPivotOffset();
    }

    public static Vector3Int Transform(
      Vector3Int block,
      Vector3Int coordinates,
      Orientation orientation)
    {
      // Rotation comes before translation, so the origin is added unrotated.
      return orientation.Transform(block) + coordinates;
    }

    public static Vector2Int Transform(
      Vector2Int tile,
      Vector2Int coordinates,
      Orientation orientation)
    {
      return orientation.Transform(tile) + coordinates;
    }
  }
}
