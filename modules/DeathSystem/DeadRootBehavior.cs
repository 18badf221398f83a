/*
 * Plain MonoBehaviour marker type that declares no members.
 */
using UnityEngine;

namespace Timberborn.DeathSystem
{
  public class DeadRootBehavior : MonoBehaviour
  {
  }
}
