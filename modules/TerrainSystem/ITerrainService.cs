using System;
using UnityEngine;

namespace Timberborn.TerrainSystem
{
  public interface ITerrainService
  {
    Vector2Int Size { get; }

    event EventHandler<TerrainHeightChangedEventArgs> TerrainHeightChanged;

    /// <summary>
    /// Takes a map index, border included, with no range check.
    /// </summary>
    int UnsafeCellHeight(int index);

    void SetHeight(Vector2Int coordinates, int height);
  }
}
