/*
 * Executor marker component with no members beyond the IExecutor interface.
 */
using Timberborn.BehaviorSystem;
using UnityEngine;

namespace Timberborn.ConstructionSites
{
  public class BuildExecutor : MonoBehaviour, IExecutor
  {
  }
}
