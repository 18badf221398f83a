/*
 * Contract for any source that hands out Unity objects for lookup.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Timberborn.EntitySystem
{
  public interface IObjectCollection
  {
    IEnumerable<UnityEngine.Object> GetObjects();
  }
}
