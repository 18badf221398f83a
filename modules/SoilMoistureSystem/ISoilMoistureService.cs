/*
 * Counts, for each grid cell, how many moisturizers cover it. An add and its matching remove must
 * use the same coordinates and range for the counts to balance.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Timberborn.SoilMoistureSystem
{
  public interface ISoilMoistureService
  {
    void AddMoisturizer(Vector2Int coordinates, int range);

    void RemoveMoisturizer(Vector2Int coordinates, int range);

    IEnumerable<Vector2Int> MoisturizedArea(IEnumerable<Vector2Int> coordinates, int range);

    int MoisturizerCount(Vector2Int coordinates);
  }
}
