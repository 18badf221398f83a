/*
 * Reference-counts moisturizers per cell. Each add increments every cell inside a disc of the
 * given range, and each remove decrements them. A cell whose count reaches zero is removed from
 * the dictionary, so absent cells read as 0.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Timberborn.SoilMoistureSystem
{
  internal class SoilMoistureService : ISoilMoistureService
  {
    private readonly Dictionary<Vector2Int, int> _moisturizerCounts = new();

    public void AddMoisturizer(Vector2Int coordinates, int range)
    {
      foreach (var cell in Area(coordinates, range))
      {
        _moisturizerCounts[cell] = MoisturizerCount(cell) + 1;
      }
    }

    public void RemoveMoisturizer(Vector2Int coordinates, int range)
    {
      foreach (var cell in Area(coordinates, range))
      {
        // Removing where nothing was added gives -1 or less, which also just deletes the entry, so
        // stored counts stay positive.
        var count = MoisturizerCount(cell) - 1;
        if (count > 0)
        {
          _moisturizerCounts[cell] = count;
        }
        else
        {
          _moisturizerCounts.Remove(cell);
        }
      }
    }

    public IEnumerable<Vector2Int> MoisturizedArea(IEnumerable<Vector2Int> coordinates, int range) =>
        coordinates.SelectMany(cell => Area(cell, range)).Distinct();

    public int MoisturizerCount(Vector2Int coordinates) => _moisturizerCounts.GetValueOrDefault(coordinates);

    private static IEnumerable<Vector2Int> Area(Vector2Int center, int range)
    {
      for (var y = -range; y <= range; y++)
      {
        for (var x = -range; x <= range; x++)
        {
          // Keeps offsets inside the circle of radius range. For range 1 that is the center and
          // its four neighbours; the corners give 1+1=2 > 1 and are left out. Range 0 gives only
          // the center, and a negative range gives no cells.
          if (x * x + y * y <= range * range)
          {
            yield return new Vector2Int(center.x + x, center.y + y);
          }
        }
      }
    }
  }
}
