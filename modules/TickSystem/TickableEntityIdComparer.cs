/*
 * Orders tickable entities by ascending entity id, for use in sorting.
 */
using System.Collections.Generic;

namespace Timberborn.TickSystem
{
  internal class TickableEntityIdComparer : IComparer<TickableEntity>
  {
    public int Compare(TickableEntity x, TickableEntity y)
    {
      return x.EntityId.CompareTo(y.EntityId);
    }
  }
}
