// Stand-in for the engine's Time: the step and totals of the frames run so far.
namespace UnityEngine
{
  public static class Time
  {
    public static float deltaTime { get; private set; }

    public static float unscaledDeltaTime { get; private set; }

    public static float time { get; private set; }

    public static float unscaledTime { get; private set; }

    public static int frameCount { get; private set; }

    internal static void Advance(float step)
    {
      deltaTime = unscaledDeltaTime = step;
      time += step;
      unscaledTime += step;
      frameCount++;
    }

    internal static void Reset()
    {
      deltaTime = unscaledDeltaTime = time = unscaledTime = 0;
      frameCount = 0;
    }
  }
}
