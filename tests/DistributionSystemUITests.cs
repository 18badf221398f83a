using System.Linq;
using Example;
using Timberborn.BlockSystem;
using Timberborn.BuildingsBlocking;
using Timberborn.CoreUIT;
using Timberborn.DistributionSystem;
using Timberborn.EntityPanelSystem;
using Timberborn.EntitySystem;
using Timberborn.GameDistricts;
using Timberborn.Goods;
using Timberborn.PickObjectToolSystem;
using Timberborn.SelectionSystem;
using Timberborn.StatusSystem;
using Timberborn.Warehouses;
using UnityEngine;
using UnityEngine.UIElements;
using Xunit;

namespace Tests
{
  public class DistributionSystemUITests
  {
    private readonly GameScene _scene = GameScene.Start();
    private readonly DistrictCenter _north;
    private readonly DistributionPost _post;
    private readonly DropOffPoint _point, _lonely;
    private int _x;

    public DistributionSystemUITests()
    {
      _north = _scene.Get<EntityService>().Instantiate(BlockSystemTests.Prefab(typeof(DistrictCenter))).GetComponent<DistrictCenter>();
      (_post, _point, _lonely) = (Make<DistributionPost>(null), Make<DropOffPoint>(_north), Make<DropOffPoint>(null));
    }

    private GoodSpecification G(string id) => _scene.Get<IGoodService>().GetGood(id);

    private VisualElement Box(string name) => _scene.Get<PanelStack>().Root.Q(name + "Box");

    private T Make<T>(DistrictCenter district, GameObject prefab = null) where T : Component
    {
      prefab ??= BlockSystemTests.BlockPrefab(typeof(T), typeof(DistrictBuilding), typeof(PausableBuilding)).gameObject;
      if (prefab.GetComponent<DistributionPost>() is { } post) (post.MaxRoutes, post.Capacity) = (2, 9);
      var entity = BuilderHubSystemTests.Create(_scene, prefab, _x++);
      entity.GetComponent<DistrictBuilding>().AssignDistrict(district);
      entity.GetComponent<BlockObject>().MarkAsFinished();
      return entity.GetComponent<T>();
    }

    private VisualElement Show(Component entity, string fragment = "DistributionPost")
    {
      _scene.Get<SelectionManager>().Unselect();
      _scene.Get<SelectionManager>().Select(entity.gameObject);
      _scene.RunFrames(1);
      return _scene.Get<EntityPanel>().Root.Q(fragment + "Fragment").parent;
    }

    private static bool On(VisualElement root, string name = null) => (root.Q(name) ?? root).style.display.value == DisplayStyle.Flex;

    private static VisualElement[] Rows(VisualElement root, string list = "RouteSlots") => root.Q(list).Children().ToArray();

    private static Button B(VisualElement root, string name) => root.Q<Button>(name);

    [Fact]
    public void PostFragmentShowsRoutesAndStock()
    {
      _post.AddRoute(_point, G("Log"));
      _post.AddRoute(_lonely, G("Plank"));
      _post.Inventory.Give(new GoodAmount(G("Plank"), 3));
      var root = Show(_post);
      Assert.Equal(new[] { _north.DistrictName, "<b>No district</b>" }, Rows(root).Select(row => B(row, "Target").text));
      Assert.Same(G("Plank").Icon, Rows(root)[1].Q<Image>().sprite);
      var add = B(root, "NewRouteButton");
      Assert.Equal(("Add new route (2/2)", false, false, false), (add.text, add.enabledSelf, On(root, "StockTab"), B(root, "DistributionLimitsButton").enabledSelf));
      B(root, "StockButton").Click();
      Assert.True(On(root, "StockTab") && !On(root, "RoutesTab"));
      Assert.Equal("3", Rows(root, "StockContent").Where(row => On(row)).Single().Q<Label>("Amount").text);
      _post.Inventory.Take(new GoodAmount(G("Plank"), 3));
      _post.GetComponent<DistrictBuilding>().AssignDistrict(_north);
      _scene.RunFrames(1);
      Assert.True(On(root, "StockIsEmpty") && B(root, "DistributionLimitsButton").enabledSelf && On(Show(_post), "RoutesTab"));
      _post.enabled = false;
      _scene.RunFrames(1);
      Assert.False(On(root));
    }

    [Fact]
    public void NewRoutePicksDropOffPointThenGood()
    {
      var (add, tool) = (B(Show(_post), "NewRouteButton"), _scene.Get<PickObjectTool>());
      add.Click();
      tool.Pick(_lonely.gameObject);
      Assert.Equal(("This drop-off point cannot be picked", null), (tool.Warning, Box("GoodSelection")));
      tool.Pick(_point.gameObject);
      Assert.False(B(Box("GoodSelection"), "ConfirmButton").enabledSelf);
      B(Box("GoodSelection"), "CancelButton").Click();
      add.Click();
      tool.Pick(_point.gameObject);
      Box("GoodSelection").Q<ListView>().selectedIndex = 1;
      B(Box("GoodSelection"), "ConfirmButton").Click();
      var route = _post.DistributionRoutes.Single();
      Assert.Equal((G("Plank"), _point, null, "Add new route (1/2)"), (route.Good, route.End, Box("GoodSelection"), add.text));
    }

    [Fact]
    public void CancelButtonsRemoveRoutes()
    {
      _post.AddRoute(_point, G("Log"));
      _post.AddRoute(_point, G("Plank"));
      var root = Show(_post);
      B(Rows(root)[0], "CancelButton").Click();
      Assert.Equal((G("Plank"), 1), (_post.DistributionRoutes.Single().Good, Rows(root).Length));
      root = Show(_point, "DropOffPoint");
      B(Rows(root, "Routes")[0], "CancelButton").Click();
      Assert.True(_point.DistributionRoutes.Count + _post.DistributionRoutes.Count + Rows(root, "Routes").Length == 0 && On(root, "NoRoutes"));
    }

    [Fact]
    public void ProblemsShowIconsAndStatus()
    {
      var paused = Make<DropOffPoint>(_north);
      _post.GetComponent<DistrictBuilding>().AssignDistrict(_north);
      _post.AddRoute(_point, G("Log"));
      _post.AddRoute(paused, G("Log"));
      var (root, toggles) = (Show(_post), 0);
      _post.RouteInstantProblemToggled += (_, _) => toggles++;
      string Icons(string icon) => string.Concat(Rows(root).Select(row => On(row, icon) ? 1 : 0));
      bool Status() => _post.GetComponent<StatusSubject>().ActiveStatuses.Any(status => status.SpriteName == "DistributionRouteProblem");
      _point.GetComponent<DistrictBuilding>().AssignDistrict(null);
      paused.GetComponent<PausableBuilding>().Pause();
      _scene.RunFrames(2);
      Assert.Equal(("10", "01", true, 1), (Icons("WarningIcon"), Icons("PausedIcon"), Status(), toggles));
      _post.GetComponent<DistrictBuilding>().AssignDistrict(null);
      _scene.RunFrames(2);
      Assert.Equal(("11", 1), (Icons("WarningIcon"), toggles));
      _post.RemoveRoute(_post.DistributionRoutes[0]);
      Assert.Equal((false, 2), (Status(), toggles));
    }

    [Fact]
    public void LimitsBoxEditsBothLimits()
    {
      Make<Stockpile>(_north, StockKeepingTests.Prefab(30, GoodContainer.Pile)).Inventory.Give(new GoodAmount(G("Log"), 5));
      B(Show(_point, "DropOffPoint"), "DistributionLimitsButton").Click();
      var rows = Rows(Box("DistrictDistributionLimits"), "LimitList");
      var (low, high, toggle) = (rows[0].Q<TextField>("LowLimit"), rows[0].Q<TextField>("HighLimit"), rows[0].Q<Toggle>());
      Assert.Equal((6, "5", "0", "∞", false), (rows.Length, rows[0].Q<Label>("GoodAmount").text, low.value, high.value, high.enabledSelf));
      toggle.value = true;
      low.value = "150";
      Assert.Equal(("150", true), (high.value, high.enabledSelf));
      high.value = "-5";
      low.value = "x";
      Assert.Equal(("0", "0", 0), (high.value, low.value, _north.GetComponent<DistrictDistributionLimits>().GetLowLimit(G("Log"))));
      toggle.value = false;
      low.value = "150";
      toggle.value = true;
      Assert.Equal("150", high.value);
      B(Box("DistrictDistributionLimits"), "CancelButton").Click();
      Assert.Null(Box("DistrictDistributionLimits"));
    }
  }
}
