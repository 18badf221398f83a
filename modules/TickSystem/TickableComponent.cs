/*
 * Base for components an entity ticks; StartTickable runs once before the first Tick.
 */
using UnityEngine;

namespace Timberborn.TickSystem
{
  public abstract class TickableComponent : MonoBehaviour
  {
    public virtual void StartTickable()
    {
    }

    public abstract void Tick();
  }
}
