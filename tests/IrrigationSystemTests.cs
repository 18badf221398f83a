/*
 * Tests irrigation towers built from a 2×2×2 prefab at height 1 with range 1 that draws water from
 * its inventory at 5 per hour. The first test shows that a dry tower adds no moisture, a watered
 * one adds moisturizers to the columns it covers, and they go away once the water is used up.
 * Deleting the dry tower then changes nothing. The second test checks that deleting a watered
 * tower removes its moisture and that its range lists 8 blocks, all at z 1 with no negative
 * coordinates.
 */
using System.Linq;
using Example;
using Timberborn.BlockSystem;
using Timberborn.Coordinates;
using Timberborn.EntitySystem;
using Timberborn.GoodConsumingBuildingSystem;
using Timberborn.Goods;
using Timberborn.InventorySystem;
using Timberborn.IrrigationSystem;
using Timberborn.SoilMoistureSystem;
using UnityEngine;
using Xunit;

namespace Tests
{
  public class IrrigationSystemTests
  {
    /// <summary>
    /// The column (2,0) lies just outside the tower's 2×2 footprint but within range 1.
    /// </summary>
    private static readonly Vector2Int Corner = new(2, 0);

    [Fact]
    public void WateredTowerMoisturizesEachColumnOnceUntilItsWaterIsUsedUpAndDeletingItChangesNothingMore()
    {
      var scene = GameScene.Start();
      var moisture = scene.Get<ISoilMoistureService>();
      // This moisturizer at the origin is not the tower's, so the origin count returns to 1, not
      // 0, once the tower dries out.
      moisture.AddMoisturizer(Vector2Int.zero, 0);
      var tower = CreateTower(scene);
      scene.RunFrames(2);
      // Without water the tower adds nothing, even after two frames.
      Assert.Equal(0, moisture.MoisturizerCount(Corner));

      Water(scene, tower, 2);
      // Two units of water are expected to last past 3 frames but be gone by 8.
      scene.RunFrames(3);
      Assert.Equal((4, 1), (moisture.MoisturizerCount(Vector2Int.zero), moisture.MoisturizerCount(Corner)));
      scene.RunFrames(5);
      Assert.Equal((1, 0), (moisture.MoisturizerCount(Vector2Int.zero), moisture.MoisturizerCount(Corner)));
      scene.Get<EntityService>().Delete(tower);
      Assert.Equal((1, 0), (moisture.MoisturizerCount(Vector2Int.zero), moisture.MoisturizerCount(Corner)));
    }

    [Fact]
    public void DeletedTowerStopsMoisturizingAndRangeListsInMapCells()
    {
      var scene = GameScene.Start();
      var moisture = scene.Get<ISoilMoistureService>();
      var tower = CreateTower(scene);
      Water(scene, tower, 1);
      scene.RunFrames(1);

      var blocks = tower.GetComponent<IrrigationTower>().GetBlocksInRange().ToList();
      scene.Get<EntityService>().Delete(tower);

      Assert.Equal(8, blocks.Count);
      Assert.Contains(new Vector3Int(2, 1, 1), blocks);
      // Every block is at z 1, the tower's base height, and none has a negative x or y, even
      // though the footprint starts at 0.
      Assert.All(blocks, block => Assert.True(block.x >= 0 && block.y >= 0 && block.z == 1));
      Assert.Equal(0, moisture.MoisturizerCount(Corner));
    }

    private static GameObject CreateTower(GameScene scene)
    {
      var prefab = new GameObject("IrrigationTower");
      // The prefab is kept inactive so the components added below do not wake until the factory
      // creates the instance.
      prefab.SetActive(false);
      var blockObject = prefab.AddComponent<BlockObject>();
      // Eight block specifications match the 2×2×2 size.
      blockObject.BlocksSpecification = new BlocksSpecification { Size = new Vector3Int(2, 2, 2), BlockSpecifications = new BlockSpecification[8] };
      prefab.AddComponent<Inventory>();
      var consumption = prefab.AddComponent<GoodConsumingBuilding>();
      (consumption.Good, consumption.GoodPerHour, consumption.Capacity) = ("Water", 5, 10);
      prefab.AddComponent<IrrigationTower>().Range = 1;
      return scene.Get<BlockObjectFactory>().Create(blockObject, new Vector3Int(0, 0, 1), Orientation.Cw0);
    }

    private static void Water(GameScene scene, GameObject tower, int amount) =>
      tower.GetComponent<Inventory>().Give(new GoodAmount(scene.Get<IGoodService>().GetGood("Water"), amount));
  }
}
