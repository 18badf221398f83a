/*
 * Checks the tick system in three ways. The ticker runs one tick per accumulated interval of frame
 * time. An exception in a parallel tickable singleton is rethrown as ParallelTickException with
 * context about the worker and recent tasks. Tickable components start once before their first
 * tick and then tick in entity id order. RecordingTickable logs into a static list, which is
 * cleared after the entities are created so that only ticking calls are kept.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Timberborn.EntitySystem;
using Example;
using Timberborn.TickSystem;
using Xunit;

namespace Tests
{
  public class TickSystemTests
  {
    [Fact]
    public void TickerUpdaterTicksOncePerInterval()
    {
      var scene = GameScene.Start(new SceneOptions { Bindings = definition => definition.Bind<TickCounter>().AsSingleton() });

      // Three 0.1 frames give 3 ticks. A single 0.05 frame adds none, and the second 0.05 frame
      // completes the interval for the fourth tick.
      scene.RunFrames(3, 0.1f);
      scene.RunFrames(1, 0.05f);
      var ticksBeforeHalfInterval = scene.Get<TickCounter>().Ticks;
      scene.RunFrames(1, 0.05f);

      Assert.Equal(3, ticksBeforeHalfInterval);
      Assert.Equal(4, scene.Get<TickCounter>().Ticks);
    }

    [Fact]
    public void ThrowingParallelTickableEndsTickInParallelTickException()
    {
      var scene = GameScene.Start(new SceneOptions { Bindings = definition => definition.Bind<ThrowingParallelTickable>().AsSingleton() });

      var exception = Assert.Throws<ParallelTickException>(() => scene.Get<Ticker>().Update(0.1f));

      Assert.Contains("Exception 1/1 (thrown by Worker", exception.Message);
      Assert.Contains("water overflow", exception.Message);
      Assert.Contains("recent tasks:", exception.Message);
      Assert.Contains("ThrowingParallelTickable", exception.Message);
    }

    [Fact]
    public void TickableComponentsStartOnceThenTickInEntityIdOrder()
    {
      var scene = GameScene.Start();
      var prefab = BlockSystemTests.Prefab(typeof(RecordingTickable));
      var ids = Enumerable.Range(0, 4).Select(_ => scene.Get<EntityService>().Instantiate(prefab).GetComponent<EntityComponent>().EntityId).ToList();
      RecordingTickable.Calls.Clear();

      scene.RunFrames(2);

      var sorted = ids.OrderBy(id => id).ToList();
      var firstTick = sorted.SelectMany(id => new[] { "start " + id, "tick " + id });
      // In the first frame each entity, taken in ascending id order, starts and then ticks; in the
      // second frame they only tick.
      Assert.Equal(firstTick.Concat(sorted.Select(id => "tick " + id)), RecordingTickable.Calls);
    }

    public class RecordingTickable : TickableComponent
    {
      public static readonly List<string> Calls = new();

      public override void StartTickable() => Calls.Add("start " + GetComponent<EntityComponent>().EntityId);

      public override void Tick() => Calls.Add("tick " + GetComponent<EntityComponent>().EntityId);
    }

    public class ThrowingParallelTickable : IParallelTickableSingleton
    {
      public void ParallelTick() => throw new InvalidOperationException("water overflow");
    }
  }
}
