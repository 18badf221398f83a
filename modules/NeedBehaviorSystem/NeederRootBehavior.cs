/*
 * Holds the settable flag NeedsInCriticalStateOnly, which is false by default.
 */
using UnityEngine;

namespace Timberborn.NeedBehaviorSystem
{
  public class NeederRootBehavior : MonoBehaviour
  {
    public bool NeedsInCriticalStateOnly { get; set; }
  }
}
