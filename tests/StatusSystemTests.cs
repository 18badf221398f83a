/*
 * Exercises status toggles on entities. It checks how the entity panel lists a selected entity's
 * active statuses and how the alert panel groups alert statuses and cycles selection through their
 * entities. It also checks how a tickable updater drives a toggle from a predicate and how the
 * floating icon cycles among active statuses. Each test starts its own scene and runs frames so
 * the UI and tickers pick up changes.
 */
using System.Linq;
using Example;
using Timberborn.AlertPanelSystem;
using Timberborn.EntityPanelSystem;
using Timberborn.EntitySystem;
using Timberborn.SelectionSystem;
using Timberborn.StatusSystem;
using UnityEngine;
using UnityEngine.UIElements;
using Xunit;

namespace Tests
{
  public class StatusSystemTests
  {
    [Fact]
    public void SelectedEntityListsItsStatusWhileActive()
    {
      var scene = GameScene.Start();
      var (entity, toggle) = Status(scene, StatusToggle.CreateNormalStatusWithFloatingIcon("Icon", "Broken", 0));
      var list = scene.Get<EntityPanel>().Root.Q("StatusListFragment");
      scene.Get<SelectionManager>().Select(entity);
      toggle.Activate();
      scene.RunFrames(1);
      Assert.Equal("Broken", list.Q<Label>().text);
      toggle.Deactivate();
      scene.RunFrames(1);
      // Once the only status is deactivated, the list has no label and hides itself.
      Assert.Equal((null, DisplayStyle.None), (list.Q<Label>(), list.style.display.value));
    }

    [Fact]
    public void AlertPanelCountsAlertStatusSelectsItsEntitiesInTurnAndDropsDeletedOnes()
    {
      var scene = GameScene.Start();
      var statuses = new[] { "A", "B" }.Select(description =>
        Status(scene, StatusToggle.CreateNormalStatusWithAlertAndFloatingIcon("Flood", description, "Flooding"))).ToList();
      statuses.ForEach(status => status.Toggle.Activate());
      // Line runs a frame before reading so the alert panel reflects the latest statuses. Selected
      // clicks that line and reads the description of whichever entity the click selected.
      Button Line() { scene.RunFrames(1); return scene.Get<AlertPanel>().Root.Q<Button>(); }
      string Selected() { Line().Click(); scene.RunFrames(1); return scene.Get<EntityPanel>().Root.Q("StatusListFragment").Q<Label>().text; }

      Assert.Equal("Flooding (2)", Line().text);
      // Repeated clicks walk through the flagged entities in turn and wrap back to the first.
      Assert.Equal(("A", "B", "A"), (Selected(), Selected(), Selected()));
      scene.Get<EntityService>().Delete(statuses[0].Entity);
      Assert.Equal("Flooding (1)", Line().text);
    }

    [Fact]
    public void TickableUpdaterActivatesItsToggleWhilePredicateHolds()
    {
      var scene = GameScene.Start();
      var entity = scene.Get<EntityService>().Instantiate(BlockSystemTests.Prefab());
      var toggle = StatusToggle.CreateNormalStatusWithFloatingIcon("Full", "", 0);
      var full = true;
      TickableStatusUpdater.Create(entity, toggle, () => full);
      scene.RunFrames(2);
      Assert.True(toggle.IsActive);
      full = false;
      // The predicate is read on ticks, so the toggle follows it after the next frame.
      scene.RunFrames(1);
      Assert.False(toggle.IsActive);
    }

    [Fact]
    public void FloatingIconCyclesThroughActiveStatusesPastTheirDelay()
    {
      var scene = GameScene.Start();
      var (entity, late) = Status(scene, StatusToggle.CreateNormalStatusWithFloatingIcon("Late", "", 0.5f));
      var now = StatusToggle.CreateNormalStatusWithFloatingIcon("Now", "", 0);
      entity.GetComponent<StatusSubject>().RegisterStatus(now);
      late.Activate();
      now.Activate();
      string Shown() { scene.RunFrames(1); return entity.GetComponent<StatusIconCycler>().ShownInstance.Sprite.name; }
      // The 0.5 delay keeps Late out of the cycle at first, so only Now is shown on consecutive
      // frames. After eight more frames both appear, in either order.
      Assert.Equal(("Now", "Now"), (Shown(), Shown()));
      scene.RunFrames(8);
      Assert.Equal(new[] { "Late", "Now" }, new[] { Shown(), Shown() }.OrderBy(name => name));
    }

    private static (GameObject Entity, StatusToggle Toggle) Status(GameScene scene, StatusToggle toggle)
    {
      var entity = scene.Get<EntityService>().Instantiate(BlockSystemTests.Prefab());
      entity.GetComponent<StatusSubject>().RegisterStatus(toggle);
      return (entity, toggle);
    }
  }
}
