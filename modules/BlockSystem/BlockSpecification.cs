/*
 * Serializable per-block settings: matter below, occupation preset, stacking, and an optional
 * underground flag.
 */
using System;

namespace Timberborn.BlockSystem
{
  [Serializable]
  public struct BlockSpecification
  {
    public MatterBelow MatterBelow;
    public BlockOccupationSpecification Occupation;
    public BlockStackable Stackable;
    public bool OptionallyUnderground;
  }
}
