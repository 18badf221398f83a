/*
 * Checks warehouse stockpiles: the inventory and companion components a stockpile gets, and how
 * its describer, enabled state and full status follow its finished state. It also checks how a log
 * pile shows its stock through stack models and how a water tank's water plane follows the fill.
 * Finished builds an entity at x 0, fills its single output good and then marks it finished.
 */
using System.Linq;
using Example;
using Timberborn.BlockSystem;
using Timberborn.Buildings;
using Timberborn.Emptying;
using Timberborn.EntitySystem;
using Timberborn.Goods;
using Timberborn.Hauling;
using Timberborn.InventorySystem;
using Timberborn.StatusSystem;
using Timberborn.StockKeeping;
using Timberborn.Warehouses;
using UnityEngine;
using Xunit;

namespace Tests
{
  public class WarehousesTests
  {
    private readonly GameScene _scene = GameScene.Start();

    private (GameObject, Inventory) Finished(GameObject prefab, int amount)
    {
      var entity = BuilderHubSystemTests.Create(_scene, prefab, 0);
      var inventory = entity.GetComponent<Stockpile>().Inventory;
      inventory.Give(new GoodAmount(inventory.OutputGoods.Single(), amount));
      entity.GetComponent<BlockObject>().MarkAsFinished();
      return (entity, inventory);
    }

    [Fact]
    public void StockpileGetsInventoryAndPartsFollowingItsFinishedState()
    {
      var entity = BuilderHubSystemTests.Create(_scene, StockKeepingTests.Prefab(3, GoodContainer.Pile), 0);
      var inventory = entity.GetComponent<Stockpile>().Inventory;
      var log = inventory.OutputGoods.Single();
      var describer = entity.GetComponent<StockpileDescriber>();
      bool Full() => entity.GetComponent<StatusSubject>().ActiveStatuses.Any(status => status.SpriteName == "OverloadedWarehouse");

      // A Pile stockpile offers only Log, with the prefab's capacity and with both public input
      // and public output.
      Assert.Equal(("Log", 3, true, true), (log.Id, inventory.Capacity, inventory.IsPublicInput, inventory.IsPublicOutput));
      Assert.EndsWith("Capacity: 3", describer.DescribeEntity().Single().Text);
      Assert.All(new[] { typeof(GoodDesirer), typeof(Emptiable), typeof(HaulCandidate), typeof(BringDesiredGoodHaulBehaviorProvider),
                         typeof(BringDesiredGoodWorkplaceBehavior), typeof(EmptyInventoriesWorkplaceBehavior), typeof(RemoveUnwantedStockWorkplaceBehavior) },
                 type => Assert.NotNull(entity.GetComponent(type)));
      entity.GetComponent<ToggleableGoodDisallower>().SetAllowed(log, false);
      // Disallowing Log leaves no unreserved capacity for it.
      Assert.Equal(0, inventory.UnreservedCapacity(log));
      inventory.Give(new GoodAmount(log, 3));
      _scene.RunFrames(2);
      // While the building is unfinished, the inventory stays disabled and no full status appears,
      // even with 3 of 3 logs. Finishing enables the inventory and raises the OverloadedWarehouse
      // status, and taking out one log clears that status.
      Assert.False(inventory.enabled || Full());
      entity.GetComponent<BlockObject>().MarkAsFinished();
      _scene.RunFrames(2);
      Assert.True(inventory.enabled && Full());
      // The capacity description is given only while the building is unfinished.
      Assert.Empty(describer.DescribeEntity());
      inventory.Take(new GoodAmount(log, 1));
      _scene.RunFrames(2);
      Assert.False(Full());
      _scene.Get<EntityService>().Delete(entity);
      Assert.False(inventory.enabled);
    }

    [Fact]
    public void LogPileShowsStockUpToItsStacksChangingOnlyTheDifference()
    {
      var prefab = StockKeepingTests.Prefab(200, GoodContainer.Pile, typeof(BuildingModel), typeof(LogPileStockpileVisualizer));
      BlockSystemTests.Set(prefab.GetComponent<BuildingModel>(), "_finishedModel", BuildingsTests.Child(prefab, "Model"));
      var (entity, inventory) = Finished(prefab, 150);
      var log = inventory.OutputGoods.Single();
      // Concatenates the fourth character of each active stack model's name in sorted order, so
      // the string records which models are visible.
      string Shown() => string.Concat(entity.GetComponent<BuildingModel>().FinishedModel.transform.Cast<Transform>()
        .Where(model => model.gameObject.activeSelf).Select(model => model.name[3]).OrderBy(index => index));

      // At 150 logs nine models show. Taking 43 leaves 107 and changes a single model, and at 1
      // log a single model remains.
      Assert.Equal("000000000", Shown());
      inventory.Take(new GoodAmount(log, 43));
      Assert.Equal("000000002", Shown());
      inventory.Take(new GoodAmount(log, 106));
      Assert.Equal("1", Shown());
    }

    [Fact]
    public void WaterTankPlaneRisesFromItsPrefabHeightToMaxLevelWithTheFill()
    {
      var prefab = StockKeepingTests.Prefab(120, GoodContainer.Liquid, typeof(WaterTankWaterLevel));
      var level = prefab.GetComponent<WaterTankWaterLevel>();
      (level.WaterPlane, level.MaxLevel) = (BuildingsTests.Child(prefab, "Plane").transform, 2.5f);
      level.WaterPlane.localPosition = new Vector3(0, 0.5f, 0);
      var (entity, inventory) = Finished(prefab, 30);
      var plane = entity.GetComponent<WaterTankWaterLevel>().WaterPlane;

      // The plane rises with the fill from its prefab height of 0.5 toward MaxLevel 2.5: 30 of 120
      // gives 0.5 + 2.0 × 0.25 = 1.0, and 120 of 120 gives 2.5.
      Assert.Equal(1f, plane.localPosition.y, 3);
      inventory.Give(new GoodAmount(inventory.OutputGoods.Single(), 90));
      Assert.Equal(2.5f, plane.localPosition.y, 3);
    }
  }
}
