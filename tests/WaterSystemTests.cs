/*
 * Exercises the water map and simulation. It covers saving and loading depths and outflows,
 * clearing one cell or the whole map, and queued changes to impermeable surfaces. It also covers
 * how poured water spreads and evaporates, the map editor and the depth marker. Cell turns map
 * coordinates into the flat array index the map uses.
 */
using System;
using System.Globalization;
using Example;
using Timberborn.BlockSystem;
using Timberborn.Coordinates;
using Timberborn.Persistence;
using Timberborn.SingletonSystem;
using Timberborn.TerrainSystem;
using Timberborn.WaterBuildings;
using Timberborn.WaterSystem;
using UnityEngine;
using Xunit;

namespace Tests
{
  public class WaterSystemTests
  {
    [Fact]
    public void WaterMapStartsDryAndSurvivesSaveAndLoad()
    {
      var scene = Start(out var map);
      Assert.All(map.WaterDepths, depth => Assert.Equal(0f, depth));
      map.WaterDepths[Cell(2, 3)] = 1.5f;
      map.Outflows[Cell(2, 3)] = new WaterFlow { Bottom = 1.5f, Left = 2, Top = 3, Right = 4 };

      var culture = CultureInfo.CurrentCulture;
      // Saving under a culture that writes a decimal comma checks that the saved outflow still
      // reads 1.5:2:3:4, in Bottom, Left, Top, Right order.
      CultureInfo.CurrentCulture = new CultureInfo("de-DE");
      var saved = scene.Get<GameSaver>().Save();
      CultureInfo.CurrentCulture = culture;
      Start(out var loaded, new SceneOptions { SavedGame = saved });

      Assert.Contains("1.5:2:3:4", saved);
      Assert.Equal((1.5f, map.Outflows[Cell(2, 3)]), (loaded.WaterDepths[Cell(2, 3)], loaded.Outflows[Cell(2, 3)]));
    }

    [Fact]
    public void FullyResetCellClearsInflowsAndResetClearsPlayableDepthsAndAllFlows()
    {
      Start(out var map);
      Array.Fill(map.WaterDepths, 1f);
      Array.Fill(map.Outflows, new WaterFlow { Bottom = 1, Left = 1, Top = 1, Right = 1 });

      map.FullyResetCell(Cell(1, 1));
      // Fully resetting (1,1) zeroes its depth and every neighbour's outflow toward it: the Top of
      // (1,0), the Right of (0,1), the Bottom of (1,2) and the Left of (2,1). The Right of (2,1)
      // points away and stays 1.
      Assert.Equal((0f, 0f, 0f, 0f, 0f, 1f), (map.WaterDepths[Cell(1, 1)], map.Outflows[Cell(1, 0)].Top,
          map.Outflows[Cell(0, 1)].Right, map.Outflows[Cell(1, 2)].Bottom, map.Outflows[Cell(2, 1)].Left, map.Outflows[Cell(2, 1)].Right));
      map.Reset();
      // Reset zeroes the depth of map cells but leaves index 0, a border cell outside the range
      // Cell produces, and it clears every outflow.
      Assert.Equal((0f, 1f), (map.WaterDepths[Cell(2, 1)], map.WaterDepths[0]));
      Assert.All(map.Outflows, flow => Assert.Equal(new WaterFlow(), flow));
    }

    [Fact]
    public void SurfaceChangesApplyInOrderOnNextTickAndOnlyARiseClearsWater()
    {
      var scene = Start(out var map);
      var surfaces = scene.Get<ImpermeableSurfaceService>();
      int raised = Cell(2, 2), lowered = Cell(5, 5);
      scene.Get<IWaterSimulationController>().SetSimulationSpeed(0);
      map.WaterDepths[raised] = map.WaterDepths[lowered] = 0.5f;

      surfaces.AddFullObstacle(raised);
      scene.Get<ITerrainService>().SetHeight(new Vector2Int(5, 5), 0);
      surfaces.AddPartialObstacle(raised);
      surfaces.RemovePartialObstacle(raised);
      surfaces.AddPartialObstacle(lowered);
      // Changes are queued, so before the tick both cells still report height 1 and no partial
      // obstacle.
      Assert.Equal((1, 1, false), (surfaces.Heights[raised], surfaces.Heights[lowered], surfaces.PartialObstacles[lowered]));
      scene.RunFrames(1);

      // After one tick the changes apply in order. The full obstacle raises (2,2) to 2 and clears
      // its water, the terrain lowers (5,5) to 0 and keeps its water, and the partial obstacle
      // added and then removed on (2,2) is gone.
      Assert.Equal((2, 0, 0f, 0.5f), (surfaces.Heights[raised], surfaces.Heights[lowered], map.WaterDepths[raised], map.WaterDepths[lowered]));
      Assert.Equal((false, true), (surfaces.PartialObstacles[raised], surfaces.PartialObstacles[lowered]));
      var loaded = GameScene.Start(new SceneOptions { SavedGame = scene.Get<GameSaver>().Save() }).Get<ImpermeableSurfaceService>();
      // After loading, the terrain change persists but the obstacle height does not, so (2,2) is
      // back to 1.
      Assert.Equal((1, 0), (loaded.Heights[raised], loaded.Heights[lowered]));
    }

    [Fact]
    public void PouredWaterSpreadsToLowerNeighboursOneStepPerTick()
    {
      var scene = Start(out var map);
      var transient = scene.Get<TransientWaterMap>();
      var listener = new ChangeListener();
      scene.Get<EventBus>().Register(listener);
      var steps = 0;
      scene.Get<IWaterSimulationController>().ParallelTickFinished += (_, _) => steps++;
      map.WaterDepths[Cell(0, 0)] = 2f;

      scene.RunFrames(1);
      // One frame is one parallel step. The event reports 3 changed cells, (1,0) receives 0.2, and
      // the diagonal (1,1) stays dry until a later step.
      Assert.Equal((1, 3, 0f), (steps, listener.Changed, map.WaterDepths[Cell(1, 1)]));
      Assert.Equal(0.2f, map.WaterDepths[Cell(1, 0)], 3);
      Assert.Equal(0.2f, transient.WaterFlowDirections[Cell(0, 0)].y, 3);
      Assert.Equal(3, transient.CeiledWaterHeights[Cell(0, 0)]);
      Assert.Equal(new[] { Vector2Int.zero, new Vector2Int(1, 0), new Vector2Int(0, 1) }, transient.ChangedWaterHeightsLastTick);
      scene.RunFrames(2);
      Assert.Equal(3, steps);
      Assert.True(map.WaterDepths[Cell(1, 1)] > 0f);
    }

    [Fact]
    public void MapEditorWaterStaysStillUntilSpeedIsRaisedAndResetEmptiesItOnNextTick()
    {
      var scene = Start(out var map, new SceneOptions { MapEditor = true });
      var controller = scene.Get<IWaterSimulationController>();
      var resets = 0;
      controller.WaterGotReset += (_, _) => resets++;
      map.WaterDepths[Cell(3, 3)] = 1f;

      // In the map editor water stays still at the starting speed. Once the speed is raised to 1,
      // one frame lowers the cell from 1 to 0.6.
      scene.RunFrames(1);
      Assert.Equal(1f, map.WaterDepths[Cell(3, 3)]);
      controller.SetSimulationSpeed(1);
      scene.RunFrames(1);
      // ResetSimulation takes effect on the next frame, which empties the cell and fires
      // WaterGotReset once.
      controller.ResetSimulation();
      Assert.Equal((0, 0.6f), (resets, MathF.Round(map.WaterDepths[Cell(3, 3)], 3)));
      scene.RunFrames(1);
      Assert.Equal((1, 0f), (resets, map.WaterDepths[Cell(3, 3)]));
    }

    [Fact]
    public void CellSendsNoMoreThanItHoldsAndThinWaterEvaporatesFast()
    {
      var scene = Start(out var map);
      scene.Get<ITerrainService>().SetHeight(new Vector2Int(5, 5), 10);
      scene.RunFrames(1);
      map.WaterDepths[Cell(5, 5)] = 0.1f;
      map.WaterDepths[Cell(9, 9)] = 0.005f;

      scene.RunFrames(1);
      // The 0.1 on the raised cell leaves it entirely, a quarter of it reaching (5,6). The 0.005
      // at (9,9) evaporates without spreading to (9,10).
      Assert.Equal(0.025f, map.WaterDepths[Cell(5, 6)], 3);
      Assert.Equal((0f, 0f, 0f), (map.WaterDepths[Cell(5, 5)], map.WaterDepths[Cell(9, 9)], map.WaterDepths[Cell(9, 10)]));
    }

    [Fact]
    public void DepthMarkerFollowsWaterAndResetLowersHighestLevel()
    {
      var scene = Start(out var map);
      var marker = scene.Get<BlockObjectFactory>().Create(BlockSystemTests.BlockPrefab(typeof(DepthMarker)), new Vector3Int(4, 4, 1), Orientation.Cw0)
        .GetComponent<DepthMarker>();
      map.WaterDepths[Cell(4, 4)] = 1f;

      scene.RunFrames(1);
      var first = marker.WaterLevel;
      scene.RunFrames(1);
      Assert.Equal((map.WaterDepths[Cell(4, 4)], first), (marker.WaterLevel, marker.HighestWaterLevel));
      // The level read after the second frame is at least 0.1 below the first but still above 0.1,
      // while the highest level keeps the first reading until reset.
      Assert.InRange(marker.WaterLevel, 0.1f, first - 0.1f);
      marker.ResetHighestWaterLevel();
      Assert.Equal(marker.WaterLevel, marker.HighestWaterLevel);
    }

    private static GameScene Start(out WaterMap map, SceneOptions options = null)
    {
      var scene = GameScene.Start(options);
      map = scene.Get<WaterMap>();
      return scene;
    }

    /// <summary>
    /// Uses a row stride of 18 with a one-cell offset on both axes, so Cell(0,0) is 19 and
    /// Cell(2,3) is 4 × 18 + 3 = 75.
    /// </summary>
    private static int Cell(int x, int y) => (y + 1) * 18 + x + 1;

    public class ChangeListener
    {
      public int Changed { get; private set; }

      [OnEvent]
      public void OnWaterMapChanged(WaterMapChangedEvent changedEvent) => Changed = changedEvent.ChangedWaterHeights.Count;
    }
  }
}
