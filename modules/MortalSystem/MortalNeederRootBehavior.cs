/*
 * Marker component with no state or behavior of its own.
 */
using UnityEngine;

namespace Timberborn.MortalSystem
{
  public class MortalNeederRootBehavior : MonoBehaviour
  {
  }
}
