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
    private readonly GameScene _scene = GameScene.Start();

    private GoodSpecification Good(string id) => _scene.Get<IGoodService>().GetGood(id);

    private Inventory Building(DistrictCenter district, bool finished, int logs)
    {
      var blockObject = BlockSystemTests.Prefab(typeof(SimpleOutputInventory), typeof(DistrictBuilding), typeof(BlockObject)).GetComponent<BlockObject>();
      blockObject.GetComponent<SimpleOutputInventory>().Capacity = 10;
      var factory = _scene.Get<BlockObjectFactory>();
      var building = finished ? factory.Create(blockObject, default, default) : factory.CreateUnfinished(blockObject, default, default);
      building.GetComponent<DistrictBuilding>().AssignDistrict(district);
      var inventory = building.GetComponent<SimpleOutputInventory>().Inventory;
      inventory.Give(new GoodAmount(Good("Log"), logs));
      return inventory;
    }

    private DistrictCenter District() =>
      _scene.Get<EntityService>().Instantiate(BlockSystemTests.Prefab(typeof(DistrictCenter))).GetComponent<DistrictCenter>();

    [Fact]
    public void CountsEnabledOutputStockGloballyAndForTheSwitchedDistrict()
    {
      var north = District();
      var counting = _scene.Get<ResourceCountingService>();
      var northern = Building(north, true, 4);
      Building(District(), true, 3);
      Building(north, false, 5);

      _scene.Get<EventBus>().Post(new NewGameInitializedEvent());
      var globalOnNewGame = counting.GetGlobalAmount(Good("Log"));
      var districtBeforeSwitch = counting.GetDistrictAmount(Good("Log"));
      counting.SwitchDistrict(north);

      Assert.Equal(7, globalOnNewGame);
      Assert.Equal(0, districtBeforeSwitch);
      Assert.Equal(4, counting.GetDistrictAmount(Good("Log")));
      Assert.Equal(0, counting.GetGlobalAmount(Good("Water")));
      northern.Take(new GoodAmount(Good("Log"), 1));
      _scene.RunFrames(1);
      Assert.Equal(6, counting.GetGlobalAmount(Good("Log")));
      Assert.Equal(3, counting.GetDistrictAmount(Good("Log")));
    }
  }
}
