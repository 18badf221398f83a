/*
 * Empty Unity component implementing IExecutor; it declares no members of its own.
 */
using Timberborn.BehaviorSystem;
using UnityEngine;

namespace Timberborn.Planting
{
  public class PlantExecutor : MonoBehaviour, IExecutor
  {
  }
}
