/*
 * Empty Unity component with no members of its own.
 */
using UnityEngine;

namespace Timberborn.SleepSystem
{
  public class SleepNeedBehavior : MonoBehaviour
  {
  }
}
