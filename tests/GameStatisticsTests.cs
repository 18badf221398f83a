/*
 * Starts a game scene with a "Stock" prefab registered, then drives births, deaths, planting,
 * cutting, gathering, ruin scavenging, production and storing. It checks the statistics service's
 * rows, formatted as "label: value" strings, against a fixed list. The same list must come back
 * from a fresh scene started from a save of the first one, so the counters have to persist. Stock
 * builds the registered prefab, and Rows formats the service output so whole lists can be compared
 * in order.
 */
using System.Linq;
using Bindito.Unity;
using Example;
using Timberborn.BlockSystem;
using Timberborn.Characters;
using Timberborn.Coordinates;
using Timberborn.Cutting;
using Timberborn.EntitySystem;
using Timberborn.Fields;
using Timberborn.Forestry;
using Timberborn.GameStatistics;
using Timberborn.Gathering;
using Timberborn.Goods;
using Timberborn.InventorySystem;
using Timberborn.MortalSystem;
using Timberborn.NaturalResources;
using Timberborn.Persistence;
using Timberborn.Reproduction;
using Timberborn.Ruins;
using Timberborn.SimpleOutputBuildings;
using Timberborn.SingletonSystem;
using Timberborn.Workshops;
using UnityEngine;
using Xunit;

namespace Tests
{
  public class GameStatisticsTests
  {
    [Fact]
    public void CountersComeOutInFixedOrderAndSurviveSaveAndLoad()
    {
      // The collection binding is what lets PrefabNameMapper find the "Stock" prefab by name
      // further down.
      var options = new SceneOptions { Bindings = d => d.MultiBind<IObjectCollection>().ToInstance(EntitySystemTests.Collection(Stock())) };
      var scene = GameScene.Start(options);
      var entities = scene.Get<EntityService>();
      var factory = scene.Get<BlockObjectFactory>();
      var eventBus = scene.Get<EventBus>();
      eventBus.Post(new BeaverBornEvent());
      eventBus.Post(new BeaverBornEvent());
      eventBus.Post(new BeaverDiedEvent());
      entities.Instantiate(BlockSystemTests.Prefab(typeof(Beaver)));
      entities.Instantiate(BlockSystemTests.Prefab(typeof(Beaver)));
      var planter = scene.Get<NaturalResourcePlanter>();
      planter.Plant(BlockSystemTests.BlockPrefab(typeof(NaturalResource), typeof(Crop)).GetComponent<NaturalResource>(), new Vector3Int(0, 0, 0));
      planter.Plant(BlockSystemTests.BlockPrefab(typeof(NaturalResource), typeof(TreeComponent)).GetComponent<NaturalResource>(), new Vector3Int(1, 0, 0));
      // Of the two cut objects, only this one carries TreeComponent, and the expected rows count
      // one tree cut.
      factory.Create(CuttingUITests.Cuttable("Log", 4, typeof(TreeComponent)), new Vector3Int(2, 0, 0), Orientation.Cw0).GetComponent<Cuttable>().Cut();
      factory.Create(CuttingUITests.Cuttable("Log", 1), new Vector3Int(3, 0, 0), Orientation.Cw0).GetComponent<Cuttable>().Cut();
      var gatherable = entities.Instantiate(BlockSystemTests.Prefab(typeof(Gatherable))).GetComponent<Gatherable>();
      (gatherable.YieldGoodId, gatherable.YieldAmount) = ("Carrot", 2);
      gatherable.Gather();
      // The ruin holds 3 logs but is asked for 5, so the yielder sees a decrease larger than what
      // is left.
      factory.Create(RuinsUITests.RuinPrefab(3), new Vector3Int(4, 0, 0), Orientation.Cw0).GetComponent<Ruin>().Yielder.DecreaseYield(5);
      scene.Get<IInstantiator>().AddComponent<ProduceExecutor>(new GameObject())
        .Produce(new[] { new GoodAmount(scene.Get<IGoodService>().GetGood("Plank"), 5) }, 10);
      // The stock prefab has capacity 5, so the 3 logs given here fit.
      factory.Create(scene.Get<PrefabNameMapper>().GetPrefab("Stock").GetComponent<BlockObject>(), new Vector3Int(5, 0, 0), Orientation.Cw0)
        .GetComponent<Inventory>().Give(new GoodAmount(scene.Get<IGoodService>().GetGood("Log"), 3));
      // Running 200 frames lets tick-driven parts of the scene settle before the rows are read.
      scene.RunFrames(200);

      // The order of this array is the order the service must return; nothing in the scene uses
      // science, so that row stays 0.
      var expected = new[] { "Beavers born: 2", "Beavers died: 1", "Logs used: 5", "Carrots consumed: 2", "Planks produced: 5",
                             "Science used: 0", "Crops planted: 1", "Trees cut: 1", "Length of teeth grown: 1 cm" };
      Assert.Equal(expected, Rows(scene));
      // Entities whose GameObject has no Prefab component are deleted before saving, so the
      // statistics must not depend on those entities still existing.
      entities.Entities.Where(entity => !entity.GetComponent<Prefab>()).ToList().ForEach(entities.Delete);
      // The same options object is reused, so the second scene gets the same bindings plus this
      // save.
      options.SavedGame = scene.Get<GameSaver>().Save();
      Assert.Equal(expected, Rows(GameScene.Start(options)));
    }

    private static GameObject Stock()
    {
      var stock = EntitySystemTests.CreatePrefab("Stock", new[] { typeof(BlockObject), typeof(SimpleOutputInventory) });
      stock.GetComponent<SimpleOutputInventory>().Capacity = 5;
      return stock;
    }

    /// <summary>
    /// Each row becomes "Label: Value", so both labels and values must match exactly.
    /// </summary>
    private static string[] Rows(GameScene scene) =>
      scene.Get<IGameStatisticsService>().GetStatistics().Select(row => $"{row.Label}: {row.Value}").ToArray();
  }
}
