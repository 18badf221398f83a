/*
 * Keeps the terrain height of every map cell in a padded array, loaded from and saved to the game
 * state as a width plus a row-major list of heights. The constructor builds the array once.
 * SetHeight writes a cell and raises TerrainHeightChanged with the difference, and
 * UnsafeCellHeight reads straight from the padded array by index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Timberborn.Persistence;
using UnityEngine;

namespace Timberborn.TerrainSystem
{
  /// <summary>
  /// The map the scene starts with comes from its saved game; without one the map is flat.
  /// </summary>
  internal class TerrainService : ITerrainService, ISaveableSingleton
  {
    private static readonly SingletonKey TerrainKey = new("Terrain");

    private static readonly PropertyKey<int> WidthKey = new("Width");

    private static readonly ListKey<int> HeightsKey = new("Heights");

    private static readonly Vector2Int DefaultSize = new(16, 16);

    private static readonly int DefaultHeight = 1;

    // Laid out like the map index: one border cell on every side.
    private readonly int[] _heights;

    public event EventHandler<TerrainHeightChangedEventArgs> TerrainHeightChanged;

    public Vector2Int Size { get; }

    public TerrainService(ISingletonLoader singletonLoader)
    {
      List<int> heights;
      if (singletonLoader.HasSingleton(TerrainKey))
      {
        var terrain = singletonLoader.GetSingleton(TerrainKey);
        var width = terrain.Get(WidthKey);
        heights = terrain.Get(HeightsKey);
        // Height follows from the list length; for example, width 4 and 12 heights give a 4 by 3
        // map.
        Size = new Vector2Int(width, heights.Count / width);
      }
      else
      {
        Size = DefaultSize;
        heights = Enumerable.Repeat(DefaultHeight, Size.x * Size.y).ToList();
      }
      // Two extra columns and two extra rows hold the border; border cells keep height 0 because
      // only interior cells are filled below.
      _heights = new int[(Size.x + 2) * (Size.y + 2)];
      for (var cell = 0; cell < heights.Count; cell++)
      {
        _heights[CellToIndex(cell)] = heights[cell];
      }
    }

    public int UnsafeCellHeight(int index) => _heights[index];

    public void SetHeight(Vector2Int coordinates, int height)
    {
      var index = CoordinatesToIndex(coordinates);
      // The event fires even when the height is unchanged, with Change 0; setting a height of 1 to
      // 3 gives Change 2.
      var change = height - _heights[index];
      _heights[index] = height;
      TerrainHeightChanged?.Invoke(this, new TerrainHeightChangedEventArgs(coordinates, change));
    }

    public void Save(ISingletonSaver singletonSaver)
    {
      var terrain = singletonSaver.GetSingleton(TerrainKey);
      terrain.Set(WidthKey, Size.x);
      // Only interior cells are saved, in the same row-major order the constructor reads, so
      // border cells are never written.
      terrain.Set(HeightsKey, Enumerable.Range(0, Size.x * Size.y).Select(cell => _heights[CellToIndex(cell)]));
    }

    private int CellToIndex(int cell) => CoordinatesToIndex(new Vector2Int(cell % Size.x, cell / Size.x));

    /// <summary>
    /// Shifts by one for the border: on the default 16 by 16 map the row stride is 18, so cell (0,
    /// 0) maps to index 19.
    /// </summary>
    private int CoordinatesToIndex(Vector2Int coordinates) => (coordinates.y + 1) * (Size.x + 2) + coordinates.x + 1;
  }
}
