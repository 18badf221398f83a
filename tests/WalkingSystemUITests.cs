/*
 * Checks the walker debugger for a selected beaver in debug mode. It shows markers on the walker
 * and its model, a destination marker at the path's last corner and one cloned marker per path
 * corner. It rebuilds the corner markers when a new path is followed and clears everything on
 * unselection or when debug mode is turned off. Start turns debug mode on and selects the beaver
 * before any path is given.
 */
using System.Linq;
using Example;
using Timberborn.CharacterModelSystem;
using Timberborn.Characters;
using Timberborn.Debugging;
using Timberborn.EntitySystem;
using Timberborn.SelectionSystem;
using Timberborn.WalkingSystem;
using Timberborn.WalkingSystemUI;
using UnityEngine;
using Xunit;

namespace Tests
{
  public class WalkingSystemUITests
  {
    [Fact]
    public void MarksSelectedWalkerAndRebuildsOnNewPath()
    {
      var (scene, walker, debugger) = Start();
      walker.FollowPath(new[] { new Vector3(1, 0, 0), new Vector3(2, 0, 0) });
      // A frame that rebuilds the path markers hides the walker markers until the next one.
      scene.RunFrames(2);
      Assert.True(debugger.WalkerGameObjectMarker.activeSelf && debugger.WalkerModelMarker.activeSelf);
      Assert.Equal(walker.transform.position, debugger.WalkerModelMarker.transform.position);
      Assert.Equal(new Vector3(2, 0, 0), debugger.DestinationMarker.transform.position);
      Assert.Equal(new[] { 1f, 2f }, Corners(debugger));

      walker.FollowPath(new[] { new Vector3(3, 0, 0) });
      scene.RunFrames(1);
      Assert.Equal(new[] { 3f }, Corners(debugger));
      Assert.Equal(new Vector3(3, 0, 0), debugger.DestinationMarker.transform.position);

      scene.Get<SelectionManager>().Unselect();
      // Unselecting clears the corner markers and hides the walker and destination markers at
      // once, without running a frame.
      Assert.Empty(Corners(debugger));
      Assert.False(debugger.WalkerGameObjectMarker.activeSelf || debugger.DestinationMarker.activeSelf);
    }

    [Fact]
    public void DebugModeOffRemovesMarkers()
    {
      var (scene, walker, debugger) = Start();
      walker.FollowPath(new[] { new Vector3(1, 0, 0) });
      scene.RunFrames(1);
      // Start already turned debug mode on, so this toggle turns it off.
      scene.Get<DebugModeManager>().ToggleDebugMode();
      scene.RunFrames(1);
      Assert.Empty(Corners(debugger));
      Assert.False(debugger.WalkerModelMarker.activeSelf || debugger.DestinationMarker.activeSelf);
    }

    private static (GameScene, Walker, WalkerDebugger) Start()
    {
      var scene = GameScene.Start();
      var beaver = scene.Get<EntityService>().Instantiate(BlockSystemTests.Prefab(typeof(Beaver), typeof(Walker), typeof(CharacterModel)));
      beaver.transform.position = new Vector3(0, 1, 0);
      scene.Get<DebugModeManager>().ToggleDebugMode();
      scene.Get<SelectionManager>().Select(beaver);
      return (scene, beaver.GetComponent<Walker>(), scene.Get<WalkerDebugger>());
    }

    /// <summary>
    /// Reads the x positions of the debugger's child markers whose names end in (Clone). Children
    /// whose objects are already destroyed are skipped, because Unity's object truthiness reports
    /// them as false.
    /// </summary>
    private static float[] Corners(WalkerDebugger debugger) => Enumerable.Range(0, debugger.transform.childCount)
      .Select(debugger.transform.GetChild).Where(child => child.gameObject && child.name.EndsWith("(Clone)"))
      .Select(child => child.position.x).ToArray();
  }
}
