// Stand-in for the engine's Mathf helpers.
using System;

namespace UnityEngine
{
  public static class Mathf
  {
    public static int CeilToInt(float f) => (int)Math.Ceiling(f);

    public static int FloorToInt(float f) => (int)Math.Floor(f);

    public static int RoundToInt(float f) => (int)Math.Round(f);

    public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;

    public static float Clamp01(float value) => Clamp(value, 0f, 1f);

    public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);

    public static float Min(float a, float b) => a < b ? a : b;

    public static float Max(float a, float b) => a > b ? a : b;
  }
}
