/*
 * Declares an empty component that implements IExecutor and adds no members.
 */
using Timberborn.BehaviorSystem;
using UnityEngine;

namespace Timberborn.WorkSystem
{
  public class WorkExecutor : MonoBehaviour, IExecutor
  {
  }
}
