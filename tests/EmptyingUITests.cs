/*
 * Checks the emptying toggle on the entity panel. The toggle marks and unmarks a building for
 * emptying and adds or removes the matching status. It reflects each building's own mark when the
 * panel switches between them, and it hides for buildings that cannot be emptied by hand. Building
 * makes an entity with an output inventory of capacity 5 and turns that inventory on, since the
 * toggle depends on an enabled inventory.
 */
using System;
using System.Linq;
using Example;
using Timberborn.Emptying;
using Timberborn.EntityPanelSystem;
using Timberborn.EntitySystem;
using Timberborn.InventorySystem;
using Timberborn.SelectionSystem;
using Timberborn.SimpleOutputBuildings;
using Timberborn.StatusSystem;
using UnityEngine;
using UnityEngine.UIElements;
using Xunit;

namespace Tests
{
  public class EmptyingUITests
  {
    private readonly GameScene _scene = GameScene.Start();

    private Emptiable Building(params Type[] extraComponents)
    {
      // Uses a plain prefab, not a block prefab, with the output inventory and Emptiable placed
      // ahead of any extra types.
      var prefab = BlockSystemTests.Prefab(extraComponents.Prepend(typeof(Emptiable)).Prepend(typeof(SimpleOutputInventory)).ToArray());
      prefab.GetComponent<SimpleOutputInventory>().Capacity = 5;
      var building = _scene.Get<EntityService>().Instantiate(prefab);
      building.GetComponent<Inventory>().Enable();
      return building.GetComponent<Emptiable>();
    }

    private VisualElement Show(Component building)
    {
      _scene.Get<SelectionManager>().Select(building.gameObject);
      _scene.RunFrames(1);
      return _scene.Get<EntityPanel>().Root.Q("EmptiableFragment").parent;
    }

    private static bool StatusShown(Component building) =>
      building.GetComponent<StatusSubject>().ActiveStatuses.Any(status => status.Description == "Marked for emptying");

    [Fact]
    public void ToggleMarksAndUnmarksAndShowingKeepsTheMark()
    {
      var first = Building();
      var second = Building();
      var changes = 0;
      // Counts EmptiableChanged events so the test can tell showing the panel apart from changing
      // the mark.
      first.EmptiableChanged += (_, _) => changes++;
      var root = Show(first);
      var toggle = root.Q<Toggle>("Toggle");

      Assert.Equal(DisplayStyle.Flex, root.style.display.value);
      toggle.value = true;
      Assert.True(first.IsMarkedForEmptying && StatusShown(first));
      Show(second);
      // The toggle follows the newly shown building and does not carry the mark over to it.
      Assert.False(toggle.value);
      Assert.True(first.IsMarkedForEmptying && !second.IsMarkedForEmptying);
      Show(first);
      Assert.True(toggle.value);
      toggle.value = false;
      Assert.False(first.IsMarkedForEmptying || StatusShown(first));
      // Only the mark and the unmark fire the event; showing the panel fires none.
      Assert.Equal(2, changes);
    }

    [Fact]
    public void ToggleHidesForDisabledEmptiableNoEnabledInventoryOrAutoEmptying()
    {
      var building = Building();
      building.GetComponent<Inventory>().Disable();
      // Captured now, while the inventory is off; the asserts come later.
      var hiddenWithoutInventory = Show(building).style.display.value;
      building.GetComponent<Inventory>().Enable();
      building.enabled = false;

      Assert.Equal(DisplayStyle.None, hiddenWithoutInventory);
      Assert.Equal(DisplayStyle.None, Show(building).style.display.value);
      // A building that empties itself automatically gets no toggle.
      Assert.Equal(DisplayStyle.None, Show(Building(typeof(AutoEmptiable))).style.display.value);
    }
  }
}
