/*
 * Implemented by buildings that report the grid cells within their range.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Timberborn.BuildingRange
{
  public interface IBuildingWithRange
  {
    IEnumerable<Vector3Int> GetBlocksInRange();
  }
}
