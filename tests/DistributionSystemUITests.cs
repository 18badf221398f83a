/*
 * Drives the distribution post and drop-off point entity panels, the route picking tool and the
 * district limits box the way a player would: selecting entities, clicking buttons and setting
 * field values. The constructor builds three entities: a post with no district and room for two
 * routes, a drop-off point inside a freshly made district centre's district, and a lonely drop-off
 * point with no district. Show selects an entity and runs a frame so the panel refreshes before
 * anything is read. The other helpers look up goods, boxes, buttons, list rows and visibility.
 */
using System.Linq;
using Example;
using Timberborn.BlockSystem;
using Timberborn.BuildingsBlocking;
using Timberborn.CoreUIT;
using Timberborn.DistributionSystem;
using Timberborn.EntityPanelSystem;
using Timberborn.GameDistricts;
using Timberborn.Goods;
using Timberborn.PickObjectToolSystem;
using Timberborn.SelectionSystem;
using Timberborn.StatusSystem;
using Timberborn.ToolPanelSystem;
using UnityEngine;
using UnityEngine.UIElements;
using Xunit;

namespace Tests
{
  public class DistributionSystemUITests
  {
    private readonly GameScene _scene = GameScene.Start();
    private readonly DistributionPost _post;
    private readonly DropOffPoint _point, _lonely;

    public DistributionSystemUITests()
    {
      (_post, _point, _lonely) = (Make<DistributionPost>(null), Make<DropOffPoint>(Make<DistrictCenter>(null)), Make<DropOffPoint>(null));
    }

    private GoodSpecification G(string id) => _scene.Get<IGoodService>().GetGood(id);

    private VisualElement Box(string name) => _scene.Get<PanelStack>().Root.Q(name + "Box");

    /// <summary>
    /// Every entity gets DistrictBuilding and PausableBuilding so tests can assign it a district
    /// and pause it.
    /// </summary>
    private T Make<T>(DistrictCenter district) where T : Component
    {
      var prefab = BlockSystemTests.BlockPrefab(typeof(T), typeof(DistrictBuilding), typeof(PausableBuilding));
      // Only a DistributionPost gets these limits: 2 routes and capacity 9.
      if (prefab.GetComponent<DistributionPost>() is { } post) (post.MaxRoutes, post.Capacity) = (2, 9);
      var entity = _scene.Get<BlockObjectFactory>().Create(prefab, default, default);
      entity.GetComponent<DistrictBuilding>().AssignDistrict(district);
      return entity.GetComponent<T>();
    }

    private VisualElement Show(Component entity, string fragment = "DistributionPost")
    {
      _scene.Get<SelectionManager>().Select(entity.gameObject);
      _scene.RunFrames(1);
      // The fragment's parent is the element whose display style the panel toggles.
      return _scene.Get<EntityPanel>().Root.Q(fragment + "Fragment").parent;
    }

    /// <summary>
    /// When the lookup finds no element, the root's own display is checked.
    /// </summary>
    private static bool On(VisualElement root, string name = null) => (root.Q(name) ?? root).style.display == DisplayStyle.Flex;

    private static VisualElement[] Rows(VisualElement root, string list = "RouteSlots") => root.Q(list).Children().ToArray();

    private static Button B(VisualElement root, string name) => root.Q<Button>(name);

    [Fact]
    public void PostFragmentShowsRoutesAndStock()
    {
      _post.AddRoute(_point, G("Log"));
      _post.AddRoute(_lonely, G("Plank"));
      var root = Show(_post);
      // A route to a point without a district shows "No district" in bold.
      Assert.Equal(new[] { _point.InstantDistrict.DistrictName, "<b>No district</b>" }, Rows(root).Select(row => B(row, "Target").text));
      var add = B(root, "NewRouteButton");
      // Both route slots are used (2 of 2), so adding is disabled; the post has no district, so
      // the limits button is also disabled.
      Assert.Equal(("Add new route (2/2)", false, false, false), (add.text, add.enabledSelf, On(root, "StockTab"), B(root, "DistributionLimitsButton").enabledSelf));
      B(root, "StockButton").Click();
      Assert.True(On(root, "StockTab") && !On(root, "RoutesTab") && On(root, "StockIsEmpty"));
      _post.Inventory.Give(new GoodAmount(G("Plank"), 3));
      _post.GetComponent<DistrictBuilding>().AssignDistrict(_point.InstantDistrict);
      // Disabling the post hides its fragment after the next frame, while the planks and the new
      // district still reach the stock list and the limits button.
      _post.enabled = false;
      _scene.RunFrames(1);
      Assert.True(Rows(root, "StockContent").Count(row => On(row)) == 1 && B(root, "DistributionLimitsButton").enabledSelf && !On(root));
    }

    [Fact]
    public void NewRoutePicksPointThenGood()
    {
      var (add, tool) = (B(Show(_post), "NewRouteButton"), _scene.Get<PickObjectTool>());
      var panel = _scene.Get<ToolPanel>().Root.Q("PickObjectToolPanel");
      // Returns null while the tool panel is hidden, so a closed panel reads as null.
      string Text(string name) => On(panel.parent) ? panel.Q<Label>(name).text : null;
      add.Click();
      Assert.Equal(("New route", "Pick a drop-off point", ""), (Text("Title"), Text("Tip"), Text("Warning")));
      // _lonely has no district; the tool refuses it with a warning and stays open.
      tool.Pick(_lonely.gameObject);
      Assert.Equal("This drop-off point cannot be picked", Text("Warning"));
      tool.Pick(_point.gameObject);
      Assert.Null(Text("Title"));
      // The good chooser opens with no good selected, so confirming is disabled.
      Assert.False(B(Box("GoodSelection"), "ConfirmButton").enabledSelf);
      B(Box("GoodSelection"), "CancelButton").Click();
      add.Click();
      tool.Pick(_point.gameObject);
      // In this scene, the good at index 1 is Plank.
      Box("GoodSelection").Q<ListView>().selectedIndex = 1;
      B(Box("GoodSelection"), "ConfirmButton").Click();
      // One route now exists, so 1 of 2 slots is in use.
      Assert.Equal((G("Plank"), "Add new route (1/2)"), (_post.DistributionRoutes.Single().Good, add.text));
    }

    [Fact]
    public void CancelRemovesRoutes()
    {
      _post.AddRoute(_point, G("Log"));
      _post.AddRoute(_point, G("Plank"));
      var root = Show(_post);
      // Routes can be cancelled from either end; this first one is cancelled from the post's row.
      B(Rows(root)[0], "CancelButton").Click();
      Assert.Single(Rows(root));
      root = Show(_point, "DropOffPoint");
      B(Rows(root, "Routes")[0], "CancelButton").Click();
      // The drop-off point's list shows the remaining route, and cancelling it empties both sides.
      Assert.True(_post.DistributionRoutes.Count + Rows(root, "Routes").Length == 0 && On(root, "NoRoutes"));
    }

    [Fact]
    public void ProblemsShowIconsAndAlert()
    {
      // The post shares _point's district, _lonely has none, and _point is paused.
      _post.GetComponent<DistrictBuilding>().AssignDistrict(_point.InstantDistrict);
      _post.AddRoute(_lonely, G("Log"));
      _post.AddRoute(_point, G("Log"));
      _point.GetComponent<PausableBuilding>().Pause();
      var root = Show(_post);
      // Encodes each row's icon visibility as a digit, so "10" means only the first row shows the
      // icon.
      string Icons(string icon) => string.Concat(Rows(root).Select(row => On(row, icon) ? 1 : 0));
      bool Alert() => _post.GetComponent<StatusSubject>().ActiveStatuses.Any(status => status.IsAlert);
      // The route to _lonely shows a warning, the route to the paused _point shows a pause icon,
      // and the post raises an alert.
      Assert.Equal(("10", "01", true), (Icons("WarningIcon"), Icons("PausedIcon"), Alert()));
      _post.GetComponent<DistrictBuilding>().AssignDistrict(null);
      _scene.RunFrames(1);
      // Once the post has no district, both routes show a warning.
      Assert.Equal("11", Icons("WarningIcon"));
      _post.RemoveRoute(_post.DistributionRoutes[0]);
      // Once the route to _lonely is removed, no alert remains.
      Assert.False(Alert());
    }

    [Fact]
    public void LimitsBoxEditsLimits()
    {
      B(Show(_point, "DropOffPoint"), "DistributionLimitsButton").Click();
      var rows = Rows(Box("DistrictDistributionLimits"), "LimitList");
      var (low, high, toggle) = (rows[0].Q<TextField>(), rows[0].Q<TextField>("HighLimit"), rows[0].Q<Toggle>());
      // Four goods give four rows; with the toggle off, the high limit reads "∞" and cannot be
      // edited.
      Assert.Equal((4, "∞", false), (rows.Length, high.value, high.enabledSelf));
      toggle.value = true;
      low.value = "150";
      // Raising the low limit to 150 pushes the high limit up to match.
      Assert.Equal("150", high.value);
      high.value = "-5";
      low.value = "x";
      // A negative high limit clamps to 0, and text that is not a number reads as 0.
      Assert.Equal(("0", "0", true), (high.value, low.value, high.enabledSelf));
      toggle.value = false;
      B(Box("DistrictDistributionLimits"), "CancelButton").Click();
      // After the toggle goes off and Cancel is clicked, the high limit shows "∞" again and the
      // box is gone, so Box finds nothing.
      Assert.Equal(("∞", null), (high.value, Box("DistrictDistributionLimits")));
    }
  }
}
