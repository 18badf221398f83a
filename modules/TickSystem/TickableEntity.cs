/*
 * Registers an entity with the Ticker while it exists and, on each tick, runs every enabled
 * TickableComponent on the same object. Components are looked up fresh on each tick, so ones added
 * later are picked up.
 */
using System;
using System.Collections.Generic;
using Bindito.Core;
using Timberborn.EntitySystem;
using UnityEngine;

namespace Timberborn.TickSystem
{
  public class TickableEntity : MonoBehaviour, IInitializableEntity, IDeletableEntity
  {
    private readonly HashSet<TickableComponent> _startedComponents = new();
    private Ticker _ticker;

    public Guid EntityId => GetComponent<EntityComponent>().EntityId;

    [Inject]
    public void InjectDependencies(Ticker ticker)
    {
      _ticker = ticker;
    }

    public void InitializeEntity()
    {
      _ticker.AddTickableEntity(this);
    }

    public void DeleteEntity()
    {
      _ticker.RemoveTickableEntity(this);
    }

    public void Tick()
    {
      foreach (var tickableComponent in GetComponents<TickableComponent>())
      {
        if (tickableComponent.enabled)
        {
          // HashSet.Add returns true only the first time, so StartTickable runs once per
          // component, on its first enabled tick. Disabled components are neither started nor
          // ticked.
          if (_startedComponents.Add(tickableComponent))
          {
            tickableComponent.StartTickable();
          }
          tickableComponent.Tick();
        }
      }
    }
  }
}
