/*
 * Shared UI color for cluster selection; the three-component Color constructor makes it fully
 * opaque.
 */
using UnityEngine;

namespace Timberborn.CoreUIT
{
  public class Colors
  {
    public Color ClusterSelection { get; } = new(0.25f, 0.75f, 1f);
  }
}
