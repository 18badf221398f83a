/*
 * Executor marker component with no members beyond the IExecutor interface.
 */
using Timberborn.BehaviorSystem;
using UnityEngine;

namespace Timberborn.Demolishing
{
  public class DemolishExecutor : MonoBehaviour, IExecutor
  {
  }
}
