/*
 * Tests the watering text shown in the entity panel for a plant at column (1,2) that dies after
 * half a day without water. Shown runs the given frames, then returns the fragment's text, or null
 * when its parent is hidden.
 */
using Example;
using Timberborn.BlockSystem;
using Timberborn.Coordinates;
using Timberborn.EntityPanelSystem;
using Timberborn.NaturalResourcesLifeCycle;
using Timberborn.NaturalResourcesMoisture;
using Timberborn.SelectionSystem;
using Timberborn.SoilMoistureSystem;
using UnityEngine;
using UnityEngine.UIElements;
using Xunit;

namespace Tests
{
  public class NaturalResourcesMoistureUITests
  {
    private readonly GameScene _scene = GameScene.Start();

    private GameObject Plant()
    {
      var prefab = BlockSystemTests.BlockPrefab(typeof(LivingNaturalResource), typeof(DryObject), typeof(WateredLivingNaturalResource));
      prefab.GetComponent<WateredLivingNaturalResource>().DaysToDieDry = 0.5f;
      return _scene.Get<BlockObjectFactory>().Create(prefab, new Vector3Int(1, 2, 0), Orientation.Cw0);
    }

    private string Shown(int frames)
    {
      _scene.RunFrames(frames);
      var fragment = _scene.Get<EntityPanel>().Root.Q("GoodCarrierFragment");
      return fragment.parent.style.display == DisplayStyle.None ? null : fragment.Q<Label>("Text").text;
    }

    [Fact]
    public void WateredPlantShowsWateredThenDryingDaysThenDried()
    {
      var soil = _scene.Get<ISoilMoistureService>();
      soil.AddMoisturizer(new Vector2Int(1, 2), 0);
      _scene.Get<SelectionManager>().Select(Plant());
      Assert.Equal("Watered", Shown(2));
      soil.RemoveMoisturizer(new Vector2Int(1, 2), 0);
      // After 24 dry frames the countdown reads 0.4 of the 0.5 days.
      Assert.Equal("Dies in 0.4 days without water", Shown(24));
      soil.AddMoisturizer(new Vector2Int(1, 2), 0);
      Assert.Equal("Watered", Shown(2));
      soil.RemoveMoisturizer(new Vector2Int(1, 2), 0);
      // Rewatering reset the countdown, so a new dry spell starts again at 0.5 days.
      Assert.Equal("Dies in 0.5 days without water", Shown(2));
      // 125 more frames use up the half day, and the text changes to "Dried out".
      Assert.Equal("Dried out", Shown(125));
    }

    [Fact]
    public void PlantDeadOfOtherCauseAndEntityWithoutWateringHideTheSection()
    {
      var plant = Plant();
      var selection = _scene.Get<SelectionManager>();
      selection.Select(plant);
      plant.GetComponent<LivingNaturalResource>().Die();
      // A plant that died of another cause hides the section; so does an entity with no watering
      // components.
      Assert.Null(Shown(2));
      selection.Select(_scene.Get<BlockObjectFactory>().Create(BlockSystemTests.BlockPrefab(), Vector3Int.zero, Orientation.Cw0));
      Assert.Null(Shown(2));
    }
  }
}
