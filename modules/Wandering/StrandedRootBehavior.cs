/*
 * Declares StrandedRootBehavior, a Unity component with no members of its own.
 */
using UnityEngine;

namespace Timberborn.Wandering
{
  public class StrandedRootBehavior : MonoBehaviour
  {
  }
}
