/*
 * Executor component with no members beyond MonoBehaviour.
 */
using Timberborn.BehaviorSystem;
using UnityEngine;

namespace Timberborn.CharacterModelSystem
{
  public class AnimateExecutor : MonoBehaviour, IExecutor
  {
  }
}
