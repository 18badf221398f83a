/*
 * Builds simple output buildings from a prefab whose output inventory holds 10, then checks three
 * things: the inventory each building gets, the haul offer for emptying it, and how emptying
 * reserves carries into district inventories. Building fills the inventory before it marks the
 * block object finished, so each test sees the state that finishing produces from a given stock.
 * Receiver makes plain public-input inventories at chosen x positions, which serve as emptying
 * targets.
 */
using System;
using Bindito.Unity;
using Example;
using Timberborn.BlockSystem;
using Timberborn.Buildings;
using Timberborn.Carrying;
using Timberborn.Emptying;
using Timberborn.EntitySystem;
using Timberborn.GameDistricts;
using Timberborn.Goods;
using Timberborn.InventorySystem;
using Timberborn.SimpleOutputBuildings;
using UnityEngine;
using Xunit;

namespace Tests
{
  public class SimpleOutputBuildingsTests
  {
    private readonly GameScene _scene = GameScene.Start();

    private GoodSpecification Log => _scene.Get<IGoodService>().GetGood("Log");

    /// <summary>
    /// perGood sets AssignSuchCapacityToEveryGood, so the capacity of 10 applies to each good
    /// rather than being shared. Logs are given while the building is still unfinished, and only
    /// then is it marked finished.
    /// </summary>
    private Inventory Building(bool perGood, bool disableAfterEmptying = false, int logs = 0)
    {
      var prefab = BlockSystemTests.Prefab(typeof(SimpleOutputInventory), typeof(BlockableBuilding), typeof(DistrictBuilding),
                                           typeof(EmptyOutputWorkplaceBehavior), typeof(SimpleOutputInventoryHaulBehaviorProvider), typeof(BlockObject));
      var output = prefab.GetComponent<SimpleOutputInventory>();
      (output.Capacity, output.AssignSuchCapacityToEveryGood, output.DisableAfterEmptying) = (10, perGood, disableAfterEmptying);
      var building = _scene.Get<BlockObjectFactory>().CreateUnfinished(prefab.GetComponent<BlockObject>(), default, default);
      var inventory = building.GetComponent<SimpleOutputInventory>().Inventory;
      inventory.Give(new GoodAmount(Log, logs));
      building.GetComponent<BlockObject>().MarkAsFinished();
      return inventory;
    }

    [Fact]
    public void TemplateGivesInventoryFollowingFinishedStateAndEmptying()
    {
      var perGood = Building(true, logs: 10);
      var shared = Building(false, true, 2);

      // Per-good capacity counts 10 for every good, which totals 40 here, while the shared
      // inventory stays at 10.
      Assert.Equal((40, 10), (perGood.Capacity, shared.Capacity));
      Assert.True(shared.IsPublicOutput && !shared.IsPublicInput);
      Assert.Equal(_scene.Get<IGoodService>().GetGoodSpecifications(), shared.OutputGoods);
      // The per-good inventory already holds 10 logs, its full share for Log, so adding one more
      // throws.
      Assert.Throws<InvalidOperationException>(() => perGood.Give(new GoodAmount(Log, 1)));
      // Shared capacity is pooled, so 2 logs leave 8 of the 10 for any other good, here Water.
      Assert.Equal(8, shared.UnreservedCapacity(_scene.Get<IGoodService>().GetGood("Water")));
      Assert.True(perGood.enabled && shared.enabled);
      shared.Take(new GoodAmount(Log, 2));
      Assert.False(shared.enabled);
      // With DisableAfterEmptying set and no stock, a building is disabled as soon as it is
      // finished.
      Assert.False(Building(false, true).enabled);
      _scene.Get<EntityService>().Delete(perGood);
      Assert.False(perGood.enabled);
    }

    [Fact]
    public void HaulProviderOffersEmptyingByFillWhileEnabledAndUnblocked()
    {
      var inventory = Building(true, logs: 10);
      var provider = inventory.GetComponent<SimpleOutputInventoryHaulBehaviorProvider>();
      var blockable = inventory.GetComponent<BlockableBuilding>();

      var offered = Assert.Single(provider.GetWeightedBehaviors());
      // The weight follows the fill: 10 logs in a total capacity of 40 gives 0.25.
      Assert.Equal(0.25f, offered.Weight);
      Assert.Same(inventory.GetComponent<EmptyOutputWorkplaceBehavior>(), offered.Behavior);
      // Being blocked withdraws the offer, and so does a disabled inventory.
      blockable.SetBlocked(true);
      Assert.Empty(provider.GetWeightedBehaviors());
      blockable.SetBlocked(false);
      inventory.Disable();
      Assert.Empty(provider.GetWeightedBehaviors());
    }

    [Fact]
    public void EmptyingReservesCarriesToTheNearestDistrictInventoryWithRoom()
    {
      var district = _scene.Get<EntityService>().Instantiate(BlockSystemTests.Prefab(typeof(DistrictCenter))).GetComponent<DistrictCenter>();
      var inventory = Building(false, logs: 7);
      inventory.GetComponent<DistrictBuilding>().AssignDistrict(district);
      var far = Receiver(district, 5);
      var near = Receiver(district, 2);
      var agent = new GameObject("Agent");
      agent.AddComponent<GoodCarrier>().LiftingCapacity = 5;
      agent.AddComponent<GoodReserver>();
      var behavior = inventory.GetComponent<EmptyOutputWorkplaceBehavior>();

      // Trace with 7 logs and a lifting capacity of 5. The first decision fills the 5 free units
      // of the receiver at x 2. The second reserves the remaining 2 at x 5. The third finds
      // nothing left and releases.
      Assert.False(behavior.Decide(agent).ShouldReleaseNow);
      Assert.Equal(5, near.ReservedCapacity(Log));
      Assert.False(behavior.Decide(agent).ShouldReleaseNow);
      Assert.Equal((2, 0), (far.ReservedCapacity(Log), inventory.UnreservedAmountInStock(Log)));
      Assert.True(behavior.Decide(agent).ShouldReleaseNow);
    }

    /// <summary>
    /// Makes a 5-unit inventory that accepts public input in piles, placed at x in the district so
    /// that distance decides the emptying order.
    /// </summary>
    private Inventory Receiver(DistrictCenter district, int x)
    {
      var entity = new GameObject("Receiver");
      entity.transform.position = new Vector3(x, 0, 0);
      entity.AddComponent<DistrictBuilding>().AssignDistrict(district);
      var inventory = _scene.Get<IInstantiator>().AddComponent<Inventory>(entity);
      var initializer = new InventoryInitializer(_scene.Get<IGoodService>(), inventory, 5, "Receiver");
      initializer.HasPublicInput();
      initializer.AddAllowedContainer(GoodContainer.Pile);
      initializer.Initialize();
      inventory.Enable();
      return inventory;
    }
  }
}
