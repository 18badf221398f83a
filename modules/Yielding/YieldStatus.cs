/*
 * Declares an empty component type that holds no state and has no behavior.
 */
using UnityEngine;

namespace Timberborn.Yielding
{
  public class YieldStatus : MonoBehaviour
  {
  }
}
