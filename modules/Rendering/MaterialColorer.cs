/*
 * Tracks a lighting strength per game object in a dictionary. Enabling adds or overwrites an entry
 * and disabling removes it. A lookup returns null for objects that were never enabled or have
 * since been disabled.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Timberborn.Rendering
{
  /// <summary>
  /// With no renderer, it keeps the lighting strength of each lit object.
  /// </summary>
  public class MaterialColorer
  {
    /// <summary>
    /// Used when EnableLighting gets no strength. An explicit value, even 0, is stored as given, so
    /// callers can tell 0 apart from not lit.
    /// </summary>
    private static readonly float DefaultLightingStrength = 1f;
    private readonly Dictionary<GameObject, float> _lightingStrengths = new();

    public void EnableLighting(GameObject gameObject, float? lightingStrength = null) =>
      _lightingStrengths[gameObject] = lightingStrength ?? DefaultLightingStrength;

    public void DisableLighting(GameObject gameObject) => _lightingStrengths.Remove(gameObject);

    public float? GetLightingStrength(GameObject gameObject) =>
      _lightingStrengths.TryGetValue(gameObject, out float strength) ? strength : null;
  }
}
