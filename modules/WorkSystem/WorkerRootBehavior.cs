/*
 * Declares an empty component type that holds no state and has no behavior.
 */
using UnityEngine;

namespace Timberborn.WorkSystem
{
  public class WorkerRootBehavior : MonoBehaviour
  {
  }
}
