/*
 * Starts a scene with a TickCounter singleton bound, runs ten frames and prints how many ticks
 * were counted.
 */
using System;

namespace Example
{
  public static class Program
  {
    private static readonly int Frames = 10;

    public static void Main()
    {
      var scene = GameScene.Start(new SceneOptions { Bindings = definition => definition.Bind<TickCounter>().AsSingleton() });
      scene.RunFrames(Frames);
      Console.WriteLine($"Ran {Frames} frames: {scene.Get<TickCounter>().Ticks} ticks.");
    }
  }
}
