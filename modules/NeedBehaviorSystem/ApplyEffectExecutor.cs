/*
 * Executor component that declares no members of its own.
 */
using Timberborn.BehaviorSystem;
using UnityEngine;

namespace Timberborn.NeedBehaviorSystem
{
  public class ApplyEffectExecutor : MonoBehaviour, IExecutor
  {
  }
}
