/*
 * Holds an entity's priority, starting at Normal, which SetPriority changes and announces through
 * PriorityChanged. Enable and Disable toggle the component and post matching events on the
 * injected event bus, and Disable also resets the priority to Normal. Only non-Normal values are
 * saved, and Load keeps the current value when none was stored.
 */
using System;
using Bindito.Core;
using Timberborn.Persistence;
using Timberborn.SingletonSystem;
using UnityEngine;

namespace Timberborn.PrioritySystem
{
  public class Prioritizable : MonoBehaviour, IPersistentEntity
  {
    private static readonly ComponentKey PrioritizableKey = new ComponentKey("Prioritizable");
    private static readonly PropertyKey<Priority> PrioritizedKey = new PropertyKey<Priority>("Priority");
    private EventBus _eventBus;

    public Priority Priority { get; private set; } = Priority.Normal;

    public event EventHandler PriorityChanged;

    [Inject]
    public void InjectDependencies(EventBus eventBus) => _eventBus = eventBus;

    private void Awake() => enabled = false;

    public void Enable()
    {
      enabled = true;
      _eventBus.Post(new PrioritizableEnabledEvent(this));
    }

    public void Disable()
    {
      // Set directly rather than through SetPriority, so this reset does not raise
      // PriorityChanged.
      Priority = Priority.Normal;
      enabled = false;
      _eventBus.Post(new PrioritizableDisabledEvent(this));
    }

    public void SetPriority(Priority priority)
    {
      Priority = priority;
      PriorityChanged?.Invoke(this, EventArgs.Empty);
    }

    public void Save(IEntitySaver entitySaver)
    {
      // Normal is the initial value, so leaving it out of the save still loads back as Normal.
      if (Priority == Priority.Normal)
        return;
      entitySaver.GetComponent(PrioritizableKey).Set(PrioritizedKey, Priority);
    }

    [BackwardCompatible(2021, 3, 3)]
    public void Load(IEntityLoader entityLoader)
    {
      if (!entityLoader.HasComponent(PrioritizableKey))
        return;
      var objectLoader = entityLoader.GetComponent(PrioritizableKey);
      if (!objectLoader.Has(PrioritizedKey))
        return;
      Priority = objectLoader.Get(PrioritizedKey);
    }
  }
}
