/*
 * Serializable flag and grid coordinates for an optional entrance block.
 */
using System;
using UnityEngine;

namespace Timberborn.BlockSystem
{
  [Serializable]
  public struct EntranceBlockSpecification
  {
    public bool HasEntrance;
    public Vector3Int Coordinates;
  }
}
