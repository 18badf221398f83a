/*
 * Inspector-filled object source: GetObjects flattens every group's Objects array into one
 * sequence, keeping group order, then array order.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Timberborn.EntitySystem
{
  public class ManualObjectCollection : MonoBehaviour, IObjectCollection
  {
    public ManualObjectCollectionGroup[] Groups;

    public IEnumerable<UnityEngine.Object> GetObjects() =>
      Groups.SelectMany(group => group.Objects);
  }
}
