/*
 * On each tick, reads the water depth at its block object's cell and tracks the deepest value seen
 * since the last reset. The BlockObject is cached in Awake, and the depth is looked up through the
 * map index of the cell's x and y, so the z coordinate plays no part.
 */
using Bindito.Core;
using Timberborn.BlockSystem;
using Timberborn.MapIndexSystem;
using Timberborn.TickSystem;
using Timberborn.WaterSystem;
using UnityEngine;

namespace Timberborn.WaterBuildings
{
  internal class DepthMarker : TickableComponent
  {
    private WaterMap _waterMap;

    private MapIndexService _mapIndexService;

    private BlockObject _blockObject;

    public float WaterLevel { get; private set; }

    public float HighestWaterLevel { get; private set; }

    [Inject]
    public void InjectDependencies(WaterMap waterMap, MapIndexService mapIndexService)
    {
      _waterMap = waterMap;
      _mapIndexService = mapIndexService;
    }

    private void Awake()
    {
      _blockObject = GetComponent<BlockObject>();
    }

    public override void Tick()
    {
      var coordinates = _blockObject.Coordinates;
      WaterLevel = _waterMap.WaterDepths[_mapIndexService.CoordinatesToIndex(new Vector2Int(coordinates.x, coordinates.y))];
      // Example: depths of 0.5, 1.2 and 0.8 leave HighestWaterLevel at 1.2.
      HighestWaterLevel = Mathf.Max(HighestWaterLevel, WaterLevel);
    }

    public void ResetHighestWaterLevel()
    {
      // Restarts tracking from the latest depth, so after the example above it becomes 0.8.
      HighestWaterLevel = WaterLevel;
    }
  }
}
