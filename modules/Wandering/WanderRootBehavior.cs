/*
 * Declares WanderRootBehavior, a Unity component with no members of its own.
 */
using UnityEngine;

namespace Timberborn.Wandering
{
  public class WanderRootBehavior : MonoBehaviour
  {
  }
}
