/*
 * Base MonoBehaviour for anything that returns a Decision for a given agent.
 */
using UnityEngine;

namespace Timberborn.BehaviorSystem
{
  public abstract class Behavior : MonoBehaviour
  {
    public abstract Decision Decide(GameObject agent);
  }
}
