/*
 * Checks stock keeping on stockpiles: how a GoodDesirer sets and persists desired amounts, when
 * GoodDesirerService counts it as lacking, and how the bring-goods behaviors pick a source and
 * reserve a carry. Stock builds capacity-30 stockpiles holding planks in the district held by
 * _district, which only the hauling test sets. That test calls Decide repeatedly on the same
 * stocks, so each assertion depends on the reservations left by the ones before it.
 */
using System;
using System.Linq;
using Example;
using Timberborn.BlockSystem;
using Timberborn.BehaviorSystem;
using Timberborn.Buildings;
using Timberborn.Carrying;
using Timberborn.Characters;
using Timberborn.Emptying;
using Timberborn.EntitySystem;
using Timberborn.GameDistricts;
using Timberborn.Goods;
using Timberborn.InventorySystem;
using Timberborn.Navigation;
using Timberborn.Persistence;
using Timberborn.StockKeeping;
using Timberborn.Warehouses;
using UnityEngine;
using Xunit;

namespace Tests
{
  public class StockKeepingTests
  {
    /// <summary>
    /// These are the components every stockpile prefab gets; Prefab appends any extra types after
    /// them.
    /// </summary>
    internal static readonly Type[] Stockpile =
      { typeof(Stockpile), typeof(BlockObject), typeof(BlockableBuilding), typeof(DistrictBuilding), typeof(Accessible) };
    private readonly GameScene _scene = GameScene.Start();
    private DistrictCenter _district;

    private GoodSpecification Spec(string id) => _scene.Get<IGoodService>().GetGood(id);

    private GoodAmount Good(string id, int amount) => new(Spec(id), amount);

    internal static GameObject Prefab(int capacity, GoodContainer container = GoodContainer.Box, params Type[] more)
    {
      var prefab = BlockSystemTests.Prefab(Stockpile.Concat(more).ToArray());
      (prefab.GetComponent<Stockpile>().MaxCapacity, prefab.GetComponent<Stockpile>().WhitelistedContainer) = (capacity, container);
      return prefab;
    }

    private GoodDesirer Stock(int x, int planks, bool finished = true)
    {
      // Places the stockpile at x, so distances between stocks follow their x values.
      var entity = BuilderHubSystemTests.Create(_scene, Prefab(30), x);
      entity.GetComponent<DistrictBuilding>().AssignDistrict(_district);
      entity.GetComponent<Stockpile>().Inventory.Give(Good("Plank", planks));
      if (finished)
      {
        entity.GetComponent<BlockObject>().MarkAsFinished();
      }
      return entity.GetComponent<GoodDesirer>();
    }

    [Fact]
    public void DesirerSplitsCapacityAndIsInServiceOnlyWhileFinishedAcceptingAndLacking()
    {
      var desirer = Stock(0, 15, false);
      var (plank, service) = (Spec("Plank"), _scene.Get<GoodDesirerService>());
      var blockable = desirer.GetComponent<BlockableBuilding>();

      Assert.Equal(20, desirer.DesiredAmount(plank));
      desirer.SetDesiredAmount(Spec("Carrot"), 0);
      // An unfinished stock is not counted as lacking. Finishing one that holds 15 of its desired
      // 20 planks makes it lacking.
      Assert.False(service.AnyLackingGoods);
      desirer.GetComponent<BlockObject>().MarkAsFinished();
      Assert.True(service.AnyLackingGoods);
      new GameObject().AddComponent<GoodReserver>().ReserveCapacity(desirer.Inventory, Good("Plank", 5));
      // Reserved incoming capacity counts toward the desire: 15 in stock plus 5 reserved meets 20.
      Assert.False(desirer.LacksDesiredGoods);
      desirer.SetDesiredAmount(plank, 40);
      Assert.True(desirer.LacksDesiredGoods);
      desirer.Inventory.Give(Good("Plank", 10));
      // 15 + 5 + 10 fills all 30 slots, so a desire of 40 above capacity no longer counts as
      // lacking. Taking one plank drops the total to 29, and the stock lacks again.
      Assert.False(desirer.LacksDesiredGoods);
      desirer.Inventory.Take(Good("Plank", 1));
      Assert.Equal(new[] { desirer }, service.GoodDesirersLackingGoods);
      // Being blocked, being marked for emptying or being deleted each removes the stock from the
      // lacking set.
      blockable.SetBlocked(true);
      Assert.False(service.AnyLackingGoods);
      blockable.SetBlocked(false);
      desirer.GetComponent<Emptiable>().MarkForEmptyingWithStatus();
      Assert.False(service.AnyLackingGoods);
      desirer.GetComponent<Emptiable>().UnmarkForEmptying();
      _scene.Get<EntityService>().Delete(desirer);
      Assert.False(service.AnyLackingGoods);
    }

    [Fact]
    public void DesiredAmountsSurviveSaveAndLoadInsteadOfDefaults()
    {
      var scene = EntitySystemTests.StartWith(Stockpile);
      scene.Get<PrefabNameMapper>().GetPrefab("Thing").GetComponent<Stockpile>().MaxCapacity = 30;
      EntitySystemTests.Instantiate(scene).GetComponent<GoodDesirer>().SetDesiredAmount(scene.Get<IGoodService>().GetGood("Plank"), 25);

      var loaded = EntitySystemTests.StartWith(Stockpile, scene.Get<GameSaver>().Save());
      var desirer = loaded.Get<EntityService>().Entities.Single().GetComponent<GoodDesirer>();
      // Plank loads as the saved 25 rather than the default of 20, while Carrot keeps its default.
      Assert.Equal(new[] { 25, 20 }, new[] { "Plank", "Carrot" }.Select(id => desirer.DesiredAmount(loaded.Get<IGoodService>().GetGood(id))));
    }

    [Fact]
    public void BehaviorsReserveOneCarryFromTheNearestSourceThatCanGiveIt()
    {
      var entities = _scene.Get<EntityService>();
      _district = entities.Instantiate(BlockSystemTests.Prefab(typeof(DistrictCenter))).GetComponent<DistrictCenter>();
      var beaverPrefab = BlockSystemTests.Prefab(typeof(Beaver), typeof(GoodCarrier), typeof(GoodReserver));
      beaverPrefab.GetComponent<GoodCarrier>().LiftingCapacity = 10;
      var beaver = entities.Instantiate(beaverPrefab);
      var labor = entities.Instantiate(BlockSystemTests.Prefab(typeof(BringDesiredGoodLaborBehavior), typeof(BuildingAccessible), typeof(Accessible)));
      labor.GetComponent<Accessible>().SetAccesses(new[] { Vector3.zero });
      var (target, near, far) = (Stock(0, 0), Stock(1, 24), Stock(3, 12));
      var plank = Spec("Plank");
      target.SetDesiredAmount(Spec("Carrot"), 0);
      target.SetDesiredAmount(plank, 30);
      // Far keeps no desired amounts, so all 12 of its planks can be given away, while near keeps
      // its default desire of 20 planks.
      far.RemoveDesiredAmount(far.Inventory.OutputGoods.ToList());
      var workplace = target.GetComponent<BringDesiredGoodWorkplaceBehavior>();
      string Bring(Behavior behavior) => $"{behavior.Decide(beaver).ShouldReleaseNow} {near.Inventory.UnreservedAmountInStock(plank)} "
                                         + $"{far.Inventory.UnreservedAmountInStock(plank)} {target.Inventory.ReservedCapacity(plank)}";

      // Each string reads: released, near's unreserved planks, far's unreserved planks, target's
      // reserved capacity. The first carry takes only the 4 planks near holds above its own
      // desire, even though far has more to give.
      Assert.Equal("False 20 12 4", Bring(workplace));
      // The labor behavior moves 8 more from near, leaving near and the target at 12 each. The
      // next workplace decision then takes a full lifting capacity of 10 from far.
      Assert.Equal("False 12 12 12", Bring(labor.GetComponent<BringDesiredGoodLaborBehavior>()));
      Assert.Equal("False 12 2 22", Bring(workplace));
      Assert.Equal("True 12 2 22", Bring(near.GetComponent<BringDesiredGoodWorkplaceBehavior>()));
      target.GetComponent<Accessible>().SetAccesses(new Vector3[0]);
      Assert.Equal("True 12 2 22", Bring(labor.GetComponent<BringDesiredGoodLaborBehavior>()));
      var provider = target.GetComponent<BringDesiredGoodHaulBehaviorProvider>();
      // 30 desired minus 22 reserved leaves 8 unmet, so the weight is 8/30.
      Assert.Equal(8 / 30f, provider.GetWeightedBehaviors().Single().Weight);
      far.Inventory.Give(Good("Carrot", 5));
      target.SetDesiredAmount(Spec("Carrot"), 10);
      Assert.Equal((1f, workplace), (provider.GetWeightedBehaviors().Single().Weight, provider.GetWeightedBehaviors().Single().Behavior));
    }
  }
}
