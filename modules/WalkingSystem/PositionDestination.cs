/*
 * A destination given as a point and a radius around it, both fixed at construction.
 */
using UnityEngine;

namespace Timberborn.WalkingSystem
{
  public class PositionDestination : IDestination
  {
    public PositionDestination(Vector3 position, float radius)
    {
      Position = position;
      Radius = radius;
    }

    public Vector3 Position { get; }

    public float Radius { get; }
  }
}
