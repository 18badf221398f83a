/*
 * Empty Unity component implementing IExecutor with no members of its own.
 */
using Timberborn.BehaviorSystem;
using UnityEngine;

namespace Timberborn.ReservableSystem
{
  public class WalkToReservableExecutor : MonoBehaviour, IExecutor
  {
  }
}
