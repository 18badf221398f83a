/*
 * Checks the labor workplace fragment in the entity panel. It appears when a workplace is
 * selected, its toggle reflects and sets the workplace's IsOn state, and it hides again on
 * unselect.
 */
using Example;
using Timberborn.EntityPanelSystem;
using Timberborn.EntitySystem;
using Timberborn.LaborSystem;
using Timberborn.SelectionSystem;
using UnityEngine.UIElements;
using Xunit;

namespace Tests
{
  public class LaborSystemUITests
  {
    [Fact]
    public void ToggleShowsAndSwitchesTheSelectedWorkplace()
    {
      var scene = GameScene.Start();
      var workplace = scene.Get<EntityService>().Instantiate(BlockSystemTests.Prefab(typeof(LaborWorkplaceBehavior))).GetComponent<LaborWorkplaceBehavior>();
      // Visibility is set on the fragment's parent, so that is the element whose display style is
      // checked.
      var root = scene.Get<EntityPanel>().Root.Q("LaborWorkplaceBehaviorFragment").parent;
      var toggle = root.Q<Toggle>("Toggle");

      scene.Get<SelectionManager>().Select(workplace.gameObject);
      // One frame is run so the panel copies the workplace state into the toggle before it is
      // read.
      scene.RunFrames(1);
      var shownOn = toggle.value;
      // Setting the toggle switches the workplace off, which the IsOn check below confirms.
      toggle.value = false;

      Assert.Equal(DisplayStyle.Flex, root.style.display.value);
      Assert.True(shownOn);
      Assert.False(workplace.IsOn);
      toggle.value = true;
      Assert.True(workplace.IsOn);
      scene.Get<SelectionManager>().Unselect();
      Assert.Equal(DisplayStyle.None, root.style.display.value);
    }
  }
}
