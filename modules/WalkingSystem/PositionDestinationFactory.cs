/*
 * Creates a PositionDestination from a point and a radius.
 */
using UnityEngine;

namespace Timberborn.WalkingSystem
{
  public class PositionDestinationFactory
  {
    public IDestination Create(Vector3 position, float radius) => new PositionDestination(position, radius);
  }
}
