/*
 * Tests the resource counting service with buildings created in a post-load singleton, after the
 * scene has loaded. In a new game the stock present then is counted at once; when loading "{}",
 * counts start at 0. After a tick, the service has counted global stock and the stock of the
 * district it was switched to.
 */
using System;
using Bindito.Core;
using Example;
using Timberborn.BlockSystem;
using Timberborn.EntitySystem;
using Timberborn.GameDistricts;
using Timberborn.Goods;
using Timberborn.InventorySystem;
using Timberborn.ResourceCountingSystem;
using Timberborn.SimpleOutputBuildings;
using Timberborn.SingletonSystem;
using Xunit;

namespace Tests
{
  public class ResourceCountingSystemTests
  {
    /// <summary>
    /// Set by the AfterPostLoad setup before Good and the helpers use it.
    /// </summary>
    private IContainer _container;

    private GoodSpecification Good(string id) => _container.GetInstance<IGoodService>().GetGood(id);

    /// <summary>
    /// Creates a building with capacity 10 at default coordinates, finished or not, assigns it to
    /// the district and gives it the logs.
    /// </summary>
    private Inventory Building(DistrictCenter district, bool finished, int logs)
    {
      var blockObject = BlockSystemTests.Prefab(typeof(SimpleOutputInventory), typeof(DistrictBuilding), typeof(BlockObject)).GetComponent<BlockObject>();
      blockObject.GetComponent<SimpleOutputInventory>().Capacity = 10;
      var factory = _container.GetInstance<BlockObjectFactory>();
      var building = finished ? factory.Create(blockObject, default, default) : factory.CreateUnfinished(blockObject, default, default);
      building.GetComponent<DistrictBuilding>().AssignDistrict(district);
      var inventory = building.GetComponent<SimpleOutputInventory>().Inventory;
      inventory.Give(new GoodAmount(Good("Log"), logs));
      return inventory;
    }

    private DistrictCenter District() =>
      _container.GetInstance<EntityService>().Instantiate(BlockSystemTests.Prefab(typeof(DistrictCenter))).GetComponent<DistrictCenter>();

    [Theory]
    [InlineData(null, 7)]
    [InlineData("{}", 0)]
    public void CountsStockPlacedAfterPostLoadOnlyInANewGameThenEveryTickGloballyAndForTheSwitchedDistrict(string savedGame, int expectedOnStart)
    {
      DistrictCenter north = null;
      Inventory northern = null;
      // The north district gets a finished building with 4 logs and an unfinished one with 5; a
      // second district gets a finished one with 3.
      var afterPostLoad = new AfterPostLoad(container =>
      {
        _container = container;
        north = District();
        northern = Building(north, true, 4);
        Building(District(), true, 3);
        Building(north, false, 5);
      });
      var scene = GameScene.Start(new SceneOptions { SavedGame = savedGame, Bindings = definition => definition.Bind<AfterPostLoad>().ToInstance(afterPostLoad) });
      var counting = scene.Get<ResourceCountingService>();

      var countedOnStart = counting.GetGlobalAmount(Good("Log"));
      var districtBeforeSwitch = counting.GetDistrictAmount(Good("Log"));
      counting.SwitchDistrict(north);

      // In a new game 4 + 3 = 7; the unfinished building's 5 logs are left out.
      Assert.Equal(expectedOnStart, countedOnStart);
      // No district has been switched to yet, so the district amount reads 0.
      Assert.Equal(0, districtBeforeSwitch);
      Assert.Equal(4, counting.GetDistrictAmount(Good("Log")));
      Assert.Equal(0, counting.GetGlobalAmount(Good("Water")));
      northern.Take(new GoodAmount(Good("Log"), 1));
      scene.RunFrames(1);
      // After taking 1 log and one tick, 3 + 3 = 6 globally and 3 in the north district.
      Assert.Equal(6, counting.GetGlobalAmount(Good("Log")));
      Assert.Equal(3, counting.GetDistrictAmount(Good("Log")));
    }

    /// <summary>
    /// The singleton gets the container injected, then hands it to the setup action when PostLoad
    /// runs.
    /// </summary>
    private class AfterPostLoad : IPostLoadableSingleton
    {
      private readonly Action<IContainer> _setUp;
      private IContainer _container;

      public AfterPostLoad(Action<IContainer> setUp) => _setUp = setUp;

      [Inject]
      public void InjectDependencies(IContainer container) => _container = container;

      public void PostLoad() => _setUp(_container);
    }
  }
}
