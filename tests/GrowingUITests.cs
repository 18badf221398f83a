/*
 * Tests the growth text of plants built from a Growable and LivingNaturalResource prefab placed at
 * the origin. A growing plant's state line shows progress rounded down; the line disappears once
 * the plant is grown or dead. Only a preview plant yields a growth-time section. Plant builds the
 * plant, and State reads the entity state description for it.
 */
using Example;
using Timberborn.BlockSystem;
using Timberborn.Coordinates;
using Timberborn.EntityPanelSystem;
using Timberborn.Growing;
using Timberborn.GrowingUI;
using Timberborn.NaturalResourcesLifeCycle;
using UnityEngine;
using Xunit;

namespace Tests
{
  public class GrowingUITests
  {
    private readonly GameScene _scene = GameScene.Start();

    /// <summary>
    /// When preview is true the plant is made with CreatePreview, which the last test needs for the
    /// growth-time section.
    /// </summary>
    private GameObject Plant(float growthTimeInDays, bool preview = false)
    {
      var prefab = BlockSystemTests.BlockPrefab(typeof(Growable), typeof(LivingNaturalResource));
      prefab.GetComponent<Growable>().GrowthTimeInDays = growthTimeInDays;
      var factory = _scene.Get<BlockObjectFactory>();
      return preview ? factory.CreatePreview(prefab, Vector3Int.zero, Orientation.Cw0) : factory.Create(prefab, Vector3Int.zero, Orientation.Cw0);
    }

    private string State(GameObject plant) => _scene.Get<EntityStateDescriptionService>().Describe(plant);

    [Fact]
    public void GrowingPlantShowsFlooredProgressUntilGrown()
    {
      var plant = Plant(1);
      _scene.RunFrames(100);
      // After 100 frames of a one-day growth time the percentage shown is 41, rounded down, with a
      // trailing newline.
      Assert.Equal("Growth: 41%\n", State(plant));
      // The 245 frames in total are enough to finish one day of growth, after which the state text
      // is empty.
      _scene.RunFrames(145);
      Assert.True(plant.GetComponent<Growable>().IsGrown);
      Assert.Equal("", State(plant));
    }

    [Fact]
    public void DeadPlantStopsGrowingAndShowsNoProgress()
    {
      var plant = Plant(1);
      _scene.RunFrames(10);
      plant.GetComponent<LivingNaturalResource>().Die();
      // Progress is captured right after death, and the next 10 frames must leave it unchanged.
      var progress = plant.GetComponent<Growable>().GrowthProgress;
      _scene.RunFrames(10);
      Assert.Equal((progress, ""), (plant.GetComponent<Growable>().GrowthProgress, State(plant)));
    }

    [Fact]
    public void OnlyInactivePreviewShowsGrowthTime()
    {
      // The preview gives exactly one section, with order 8; the placed plant gives none.
      var section = Assert.Single(Plant(2, true).GetComponent<GrowableDescriber>().DescribeEntity());
      Assert.Equal(("• Grows in 2 days", 8), (section.Text, section.Order));
      Assert.Empty(Plant(2).GetComponent<GrowableDescriber>().DescribeEntity());
    }
  }
}
