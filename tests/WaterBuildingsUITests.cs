/*
 * Checks the entity panel's depth marker section. It shows the current and highest water levels to
 * two decimals, resets the highest level from its button, and hides when the marker is disabled or
 * another entity is selected. The simulation speed is set to 0 so that depths written into the
 * water map stay as set.
 */
using Example;
using Timberborn.BlockSystem;
using Timberborn.Coordinates;
using Timberborn.EntityPanelSystem;
using Timberborn.MapIndexSystem;
using Timberborn.SelectionSystem;
using Timberborn.WaterBuildings;
using Timberborn.WaterSystem;
using UnityEngine;
using UnityEngine.UIElements;
using Xunit;

namespace Tests
{
  public class WaterBuildingsUITests
  {
    [Fact]
    public void DepthMarkerSectionShowsLevelsResetsAndHidesForOthersAndWhenDisabled()
    {
      var scene = GameScene.Start();
      scene.Get<IWaterSimulationController>().SetSimulationSpeed(0);
      var factory = scene.Get<BlockObjectFactory>();
      var marker = factory.Create(BlockSystemTests.BlockPrefab(typeof(DepthMarker)), new Vector3Int(1, 1, 0), Orientation.Cw0);
      var depths = scene.Get<WaterMap>().WaterDepths;
      var cell = scene.Get<MapIndexService>().CoordinatesToIndex(new Vector2Int(1, 1));
      var root = scene.Get<EntityPanel>().Root.Q("DepthMarkerFragment").parent;
      var selection = scene.Get<SelectionManager>();
      string Shown(string label) => root.Q<Label>(label).text;

      depths[cell] = 2.5f;
      selection.Select(marker);
      scene.RunFrames(2);
      depths[cell] = 1.254f;
      scene.RunFrames(2);
      // The highest level keeps the 2.5 seen before the drop, and 1.254 is shown rounded to 1.25.
      Assert.Equal(("Water level: 1.25", "Highest water level: 2.50"), (Shown("WaterLevelLabel"), Shown("HighestWaterLevelLabel")));
      root.Q<Button>("ResetHighestWaterLevelButton").Click();
      scene.RunFrames(1);
      // Resetting brings the highest level down to the current 1.25 while the section stays
      // visible.
      Assert.Equal(("Highest water level: 1.25", DisplayStyle.Flex), (Shown("HighestWaterLevelLabel"), root.style.display.value));
      marker.GetComponent<DepthMarker>().enabled = false;
      scene.RunFrames(1);
      Assert.Equal(DisplayStyle.None, root.style.display.value);
      marker.GetComponent<DepthMarker>().enabled = true;
      selection.Select(factory.Create(BlockSystemTests.BlockPrefab(), Vector3Int.zero, Orientation.Cw0));
      scene.RunFrames(1);
      Assert.Equal(DisplayStyle.None, root.style.display.value);
    }
  }
}
