/*
 * Carries the cell whose height was set and Change, the new height minus the old one.
 */
using System;
using UnityEngine;

namespace Timberborn.TerrainSystem
{
  public class TerrainHeightChangedEventArgs : EventArgs
  {
    public TerrainHeightChangedEventArgs(Vector2Int coordinates, int change)
    {
      Coordinates = coordinates;
      Change = change;
    }

    public Vector2Int Coordinates { get; }

    public int Change { get; }
  }
}
