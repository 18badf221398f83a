/*
 * Serializable flag and grid coordinates for an optional custom pivot.
 */
using System;
using UnityEngine;

namespace Timberborn.BlockSystem
{
  [Serializable]
  public struct CustomPivotSpecification
  {
    public bool HasCustomPivot;
    public Vector3Int Coordinates;
  }
}
