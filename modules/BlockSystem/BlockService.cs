/*
 * Indexes placed block objects by grid cell. Add records every positioned block that has
 * occupations under its coordinates, so an object spanning several cells appears in each of them.
 * GetObjectsAt and GetBottomObjectAt read this index, and Remove drops an object from every cell.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Timberborn.BlockSystem
{
  public class BlockService
  {
    private readonly Dictionary<Vector3Int, List<(BlockObject BlockObject, Block Block)>> _blocks = new();

    public IEnumerable<BlockObject> GetObjectsAt(Vector3Int coordinates) =>
      BlocksAt(coordinates).Select(entry => entry.BlockObject);

    public BlockObject GetBottomObjectAt(Vector3Int coordinates) =>
      BlocksAt(coordinates).FirstOrDefault(entry => (entry.Block.Occupations & BlockOccupations.Bottom) != 0).BlockObject;

    internal void Add(BlockObject blockObject)
    {
      foreach (Block block in blockObject.PositionedBlocks.Blocks.Where(block => block.Occupations != BlockOccupations.None))
      {
        // A cell gets its list on first use; adding the same object twice lists it twice.
        if (!_blocks.TryGetValue(block.Coordinates, out var entries))
        {
          entries = new List<(BlockObject, Block)>();
          _blocks[block.Coordinates] = entries;
        }
        entries.Add((blockObject, block));
      }
    }

    internal void Remove(BlockObject blockObject)
    {
      // Scans every cell, not only the object's own; lists left empty stay in the dictionary.
      foreach (var entries in _blocks.Values)
      {
        entries.RemoveAll(entry => entry.BlockObject == blockObject);
      }
    }

    private IEnumerable<(BlockObject BlockObject, Block Block)> BlocksAt(Vector3Int coordinates) =>
      _blocks.TryGetValue(coordinates, out var entries) ? entries : Enumerable.Empty<(BlockObject, Block)>();
  }
}
