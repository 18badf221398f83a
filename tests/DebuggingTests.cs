/*
 * Checks the developer console and debug mode. A registered console method runs by its display
 * name, an unknown name throws, and a DebugModeActivable's object follows debug mode on and off.
 */
using System;
using Bindito.Unity;
using Example;
using Timberborn.Debugging;
using Timberborn.SkySystem;
using UnityEngine;
using Xunit;

namespace Tests
{
  public class DebuggingTests
  {
    /// <summary>
    /// Display name under which the console lists the fog toggle.
    /// </summary>
    private static readonly string ToggleFog = "Sky: Toggle fog";

    [Fact]
    public void ConsoleTogglesFogAndBack()
    {
      var scene = GameScene.Start();
      var console = scene.Get<DevConsole>();
      var sun = scene.Get<Sun>();
      var fog = sun.Fog;

      Assert.Contains(ToggleFog, console.MethodNames);
      console.Invoke(ToggleFog);
      // Compares against the starting value, so the test holds whether fog began on or off.
      Assert.Equal(!fog, sun.Fog);
      console.Invoke(ToggleFog);
      Assert.Equal(fog, sun.Fog);
    }

    [Fact]
    public void ConsoleRejectsUnknownMethod()
    {
      Assert.Throws<ArgumentException>(() => GameScene.Start().Get<DevConsole>().Invoke("Sky: Toggle rain"));
    }

    [Fact]
    public void DebugModeActivableFollowsDebugMode()
    {
      var scene = GameScene.Start();
      var activable = scene.Get<IInstantiator>().AddComponent<DebugModeActivable>(new GameObject());
      var debugModeManager = scene.Get<DebugModeManager>();

      // One frame lets the activable apply the starting debug mode, which leaves its object
      // inactive.
      scene.RunFrames(1);
      Assert.False(activable.gameObject.activeSelf);
      debugModeManager.ToggleDebugMode();
      Assert.True(activable.gameObject.activeSelf);
      debugModeManager.ToggleDebugMode();
      Assert.False(activable.gameObject.activeSelf);
    }
  }
}
