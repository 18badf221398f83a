/*
 * Executor component with no members beyond MonoBehaviour.
 */
using UnityEngine;

namespace Timberborn.BehaviorSystem
{
  public class WaitExecutor : MonoBehaviour, IExecutor
  {
  }
}
