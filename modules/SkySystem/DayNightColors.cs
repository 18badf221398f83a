/*
 * Holds a pair of LightColors lighting sets, one for day and one for night, as a serializable
 * value.
 */
using System;
using UnityEngine;

namespace Timberborn.SkySystem
{
  [Serializable]
  public struct DayNightColors
  {
    public LightColors DayColors;

    public LightColors NightColors;

    public DayNightColors(LightColors dayColors, LightColors nightColors)
    {
      this.DayColors = dayColors;
      this.NightColors = nightColors;
    }
  }
}
