/*
 * Declares WalkToPositionExecutor, a Unity component that implements IExecutor and has no members
 * of its own.
 */
using Timberborn.BehaviorSystem;
using UnityEngine;

namespace Timberborn.WalkingSystem
{
  public class WalkToPositionExecutor : MonoBehaviour, IExecutor
  {
  }
}
