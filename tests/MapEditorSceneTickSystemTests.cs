/*
 * Starts a map editor scene with two tickable singletons. Only the one marked with
 * MapEditorSceneTickable should tick each frame, and the ticking mode should use Unity's unscaled
 * delta time.
 */
using Example;
using Timberborn.MapEditorSceneTickSystem;
using Timberborn.TickSystem;
using UnityEngine;
using Xunit;

namespace Tests
{
  public class MapEditorSceneTickSystemTests
  {
    [Fact]
    public void MapEditorTicksOnlyMarkedSingletonsWithUnscaledTime()
    {
      var scene = GameScene.Start(new SceneOptions
      {
        MapEditor = true,
        Bindings = definition =>
        {
          definition.Bind<MarkedTickable>().AsSingleton();
          definition.Bind<TickCounter>().AsSingleton();
        }
      });

      scene.RunFrames(3);

      // Three frames give three ticks to the marked singleton; TickCounter, which lacks the
      // attribute, stays at 0.
      Assert.Equal(3, scene.Get<MarkedTickable>().Ticks);
      Assert.Equal(0, scene.Get<TickCounter>().Ticks);
      Assert.Equal(Time.unscaledDeltaTime, scene.Get<ITickingMode>().DeltaTime);
    }

    /// <summary>
    /// The attribute is what puts this singleton into the map editor's ticking.
    /// </summary>
    [MapEditorSceneTickable]
    public class MarkedTickable : ITickableSingleton
    {
      public int Ticks { get; private set; }

      public void Tick() => Ticks++;
    }
  }
}
