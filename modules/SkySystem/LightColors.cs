/*
 * Groups the sun, shadow, ambient, reflection and fog settings for one lighting state into a
 * serializable value type, so Unity can store and edit it as data.
 */
using System;
using UnityEngine;

namespace Timberborn.SkySystem
{
  [Serializable]
  public struct LightColors
  {
    public Color SunColor;
    /// <summary>
    /// Intensities and strength are plain floats, and nothing here enforces a range on them.
    /// </summary>
    public float SunIntensity;
    public float ShadowStrength;
    public Color AmbientColor;
    public float ReflectionsIntensity;
    public Color FogColor;

    public LightColors(
      Color sunColor,
      float sunIntensity,
      float shadowStrength,
      Color ambientColor,
      float reflectionsIntensity,
      Color fogColor)
    {
      this.SunColor = sunColor;
      this.SunIntensity = sunIntensity;
      this.ShadowStrength = shadowStrength;
      this.AmbientColor = ambientColor;
      this.ReflectionsIntensity = reflectionsIntensity;
      this.FogColor = fogColor;
    }
  }
}
