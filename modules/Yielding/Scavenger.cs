/*
 * Declares an empty component type with no fields, state or behavior.
 */
using UnityEngine;

namespace Timberborn.Yielding
{
  public class Scavenger : MonoBehaviour
  {
  }
}
