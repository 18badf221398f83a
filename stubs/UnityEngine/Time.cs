// Stand-in for the engine's Time: the step and total of the frames run so far.
namespace UnityEngine
{
  public static class Time
  {
    public static float deltaTime { get; private set; }

    public static float unscaledDeltaTime => deltaTime;

    public static float time { get; private set; }

    internal static void Advance(float step)
    {
      deltaTime = step;
      time += step;
    }

    internal static void Reset() => deltaTime = time = 0;
  }
}
