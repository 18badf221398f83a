/*
 * Serializable footprint size together with the per-block specifications of an object.
 */
using System;
using UnityEngine;

namespace Timberborn.BlockSystem
{
  [Serializable]
  public struct BlocksSpecification
  {
    public Vector3Int Size;
    public BlockSpecification[] BlockSpecifications;
  }
}
