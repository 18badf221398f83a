/*
 * Declares an empty component that implements IExecutor and adds no members.
 */
using Timberborn.BehaviorSystem;
using UnityEngine;

namespace Timberborn.Yielding
{
  public class RemoveYieldExecutor : MonoBehaviour, IExecutor
  {
  }
}
