using System;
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
using UnityEngine;
using UnityEngine.UIElements;
using Xunit;

namespace Tests
{
  public class DistributionSystemUITests
  {
    private readonly GameScene _scene = GameScene.Start();
    private int _x;

    private GoodSpecification Good(string id) => _scene.Get<IGoodService>().GetGood(id);

    private VisualElement Panels => _scene.Get<PanelStack>().Root;

    private DistrictCenter District(string name)
    {
      var district = _scene.Get<EntityService>().Instantiate(BlockSystemTests.Prefab(typeof(DistrictCenter)));
      district.name = name;
      return district.GetComponent<DistrictCenter>();
    }

    private T Make<T>(DistrictCenter district, bool finished = true) where T : Component
    {
      var prefab = BlockSystemTests.BlockPrefab(typeof(T), typeof(DistrictBuilding), typeof(PausableBuilding));
      if (prefab.GetComponent<DistributionPost>() is { } post) (post.MaxRoutes, post.Capacity) = (2, 9);
      var entity = _scene.Get<BlockObjectFactory>().CreateUnfinished(prefab, new Vector3Int(_x++, 0, 0), default);
      entity.GetComponent<DistrictBuilding>().AssignDistrict(district);
      if (finished) entity.GetComponent<BlockObject>().MarkAsFinished();
      return entity.GetComponent<T>();
    }

    private VisualElement Show(Component entity, string fragment = "DistributionPostFragment")
    {
      _scene.Get<SelectionManager>().Unselect();
      _scene.Get<SelectionManager>().Select(entity.gameObject);
      _scene.RunFrames(1);
      return _scene.Get<EntityPanel>().Root.Q(fragment).parent;
    }

    private static bool Shown(VisualElement element) => element.style.display.value == DisplayStyle.Flex;

    private static VisualElement[] Rows(VisualElement root, string list = "RouteSlots") => root.Q(list).Children().ToArray();

    [Fact]
    public void PostFragmentShowsRoutesStockTabsAndLimitsButton()
    {
      var (north, post) = (District("North"), Make<DistributionPost>(null, false));
      post.AddRoute(Make<DropOffPoint>(north), Good("Log"));
      post.AddRoute(Make<DropOffPoint>(null), Good("Plank"));
      Assert.Throws<InvalidOperationException>(() => post.AddRoute(Make<DropOffPoint>(north), Good("Log")));
      var root = Show(post);
      Assert.False(Shown(root));
      post.GetComponent<BlockObject>().MarkAsFinished();
      post.Inventory.Give(new GoodAmount(Good("Plank"), 3));
      _scene.RunFrames(1);
      Assert.Equal(new[] { "North", "<b>No district</b>" }, Rows(root).Select(row => row.Q<Button>("Target").text));
      Assert.Same(Good("Plank").Icon, Rows(root)[1].Q<Image>("Good").sprite);
      var newRoute = root.Q<Button>("NewRouteButton");
      Assert.Equal(("Add new route (2/2)", false), (newRoute.text, newRoute.enabledSelf));
      Assert.True(Shown(root) && Shown(root.Q("RoutesTab")) && !Shown(root.Q("StockTab")));
      Assert.False(root.Q<Button>("DistributionLimitsButton").enabledSelf);
      root.Q<Button>("StockButton").Click();
      Assert.True(Shown(root.Q("StockTab")) && !Shown(root.Q("RoutesTab")));
      Assert.Equal(new[] { "3" }, Rows(root, "StockContent").Where(Shown).Select(row => row.Q<Label>("Amount").text));
      post.Inventory.Take(new GoodAmount(Good("Plank"), 3));
      post.GetComponent<DistrictBuilding>().AssignDistrict(north);
      _scene.RunFrames(1);
      Assert.True(Shown(root.Q("StockIsEmpty")) && root.Q<Button>("DistributionLimitsButton").enabledSelf);
      Show(post);
      Assert.True(Shown(root.Q("RoutesTab")));
    }

    [Fact]
    public void NewRoutePicksAValidDropOffPointThenAGood()
    {
      var post = Make<DistributionPost>(District("North"));
      var (valid, lonely) = (Make<DropOffPoint>(District("South")), Make<DropOffPoint>(null));
      var (root, tool) = (Show(post), _scene.Get<PickObjectTool>());
      VisualElement Box() => Panels.Q("GoodSelectionBox");
      var newRoute = root.Q<Button>("NewRouteButton");
      Assert.Equal("Add new route (0/2)", newRoute.text);
      newRoute.Click();
      tool.Pick(lonely.gameObject);
      Assert.Equal(("This drop-off point cannot be picked", null), (tool.Warning, Box()));
      tool.Pick(valid.gameObject);
      Assert.False(Box().Q<Button>("ConfirmButton").enabledSelf);
      Box().Q<Button>("CancelButton").Click();
      Assert.Null(Box());
      newRoute.Click();
      tool.Pick(valid.gameObject);
      Box().Q<ListView>("GoodList").selectedIndex = 1;
      Box().Q<Button>("ConfirmButton").Click();
      Assert.Equal((Good("Plank"), valid, null), (post.DistributionRoutes.Single().Good, post.DistributionRoutes.Single().End, Box()));
      Assert.Equal(("South", "Add new route (1/2)"), (Rows(root).Single().Q<Button>("Target").text, newRoute.text));
    }

    [Fact]
    public void CancelButtonsRemoveRoutesThroughTheirPost()
    {
      var (post, point) = (Make<DistributionPost>(null), Make<DropOffPoint>(null));
      post.AddRoute(point, Good("Log"));
      post.AddRoute(point, Good("Plank"));
      var root = Show(post);
      Rows(root)[0].Q<Button>("CancelButton").Click();
      Assert.Equal((Good("Plank"), 1), (post.DistributionRoutes.Single().Good, Rows(root).Length));
      var pointRoot = Show(point, "DropOffPointFragment");
      Rows(pointRoot, "Routes").Single().Q<Button>("CancelButton").Click();
      Assert.Empty(post.DistributionRoutes.Concat(point.DistributionRoutes));
      Assert.True(Rows(pointRoot, "Routes").Length == 0 && Shown(pointRoot.Q("NoRoutes")));
    }

    [Fact]
    public void ProblemsShowIconsAndTheStatusFollowsThem()
    {
      var (north, post) = (District("North"), Make<DistributionPost>(District("Post")));
      var (point, paused) = (Make<DropOffPoint>(north), Make<DropOffPoint>(north));
      post.AddRoute(point, Good("Log"));
      post.AddRoute(paused, Good("Log"));
      var (root, toggles) = (Show(post), 0);
      post.RouteInstantProblemToggled += (_, _) => toggles++;
      bool[] Icons(string icon) => Rows(root).Select(row => Shown(row.Q(icon))).ToArray();
      bool Status() => post.GetComponent<StatusSubject>().ActiveStatuses.Any(status => status.SpriteName == "DistributionRouteProblem");
      Assert.Equal(new[] { false, false }, Icons("WarningIcon"));
      point.GetComponent<DistrictBuilding>().AssignDistrict(null);
      paused.GetComponent<PausableBuilding>().Pause();
      _scene.RunFrames(2);
      Assert.Equal((new[] { true, false }, new[] { false, true }, true, 1), (Icons("WarningIcon"), Icons("PausedIcon"), Status(), toggles));
      post.GetComponent<DistrictBuilding>().AssignDistrict(null);
      _scene.RunFrames(2);
      Assert.Equal((new[] { true, true }, 1), (Icons("WarningIcon"), toggles));
      post.RemoveRoute(post.DistributionRoutes[0]);
      Assert.Equal((false, 2), (Status(), toggles));
    }

    [Fact]
    public void LimitsBoxEditsBothLimitsOfEachGood()
    {
      var north = District("North");
      var stockpile = BuilderHubSystemTests.Create(_scene, StockKeepingTests.Prefab(30, GoodContainer.Pile), 50);
      stockpile.GetComponent<DistrictBuilding>().AssignDistrict(north);
      stockpile.GetComponent<Timberborn.Warehouses.Stockpile>().Inventory.Give(new GoodAmount(Good("Log"), 5));
      stockpile.GetComponent<BlockObject>().MarkAsFinished();
      Show(Make<DropOffPoint>(north), "DropOffPointFragment").Q<Button>("DistributionLimitsButton").Click();
      var box = Panels.Q("DistrictDistributionLimitsBox");
      var log = Rows(box, "LimitList")[0];
      var (low, high, toggle) = (log.Q<TextField>("LowLimit"), log.Q<TextField>("HighLimit"), log.Q<Toggle>("HighLimitEnabledToggle"));
      Assert.Equal(("North", _scene.Get<IGoodService>().GetGoodSpecifications().Count(), "5"),
                   (box.Q<Label>("DistrictName").text, Rows(box, "LimitList").Length, log.Q<Label>("GoodAmount").text));
      Assert.Equal(("0", "∞", false), (low.value, high.value, high.enabledSelf));
      toggle.value = true;
      Assert.Equal(("100", true), (high.value, high.enabledSelf));
      low.value = "150";
      Assert.Equal("150", high.value);
      high.value = "-5";
      Assert.Equal(("0", "0"), (high.value, low.value));
      low.value = "x";
      Assert.Equal(("0", 0), (low.value, north.GetComponent<DistrictDistributionLimits>().GetLowLimit(Good("Log"))));
      toggle.value = false;
      low.value = "150";
      Assert.Equal(("∞", false), (high.value, north.GetComponent<DistrictDistributionLimits>().TryGetHighLimit(Good("Log"), out _)));
      toggle.value = true;
      Assert.Equal("150", high.value);
      box.Q<Button>("CancelButton").Click();
      Assert.Equal(0, Panels.childCount);
    }
  }
}
