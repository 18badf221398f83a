/*
 * Turns 2D map cells into 3D positions on the terrain surface and drops cells that lie outside the
 * map.
 */
using System.Collections.Generic;
using System.Linq;
using Timberborn.MapIndexSystem;
using UnityEngine;

namespace Timberborn.TerrainSystem
{
  public class TerrainAreaService
  {
    private readonly ITerrainService _terrainService;

    private readonly MapIndexService _mapIndexService;

    public TerrainAreaService(ITerrainService terrainService, MapIndexService mapIndexService)
    {
      _terrainService = terrainService;
      _mapIndexService = mapIndexService;
    }

    public IEnumerable<Vector3Int> InMapCoordinates(IEnumerable<Vector2Int> coordinates)
    {
      var size = _terrainService.Size;
      // Size is read now, but heights are read only when the result is enumerated. Example on a 16
      // by 16 map: (16, 3) and (-1, 0) are dropped, and (2, 3) becomes (2, 3, height of that
      // cell).
      return coordinates.Where(cell => cell.x >= 0 && cell.y >= 0 && cell.x < size.x && cell.y < size.y)
          .Select(cell => new Vector3Int(cell.x, cell.y, _terrainService.UnsafeCellHeight(_mapIndexService.CoordinatesToIndex(cell))));
    }
  }
}
