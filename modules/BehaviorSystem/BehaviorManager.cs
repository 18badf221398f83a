/*
 * Adds behaviour components to its own GameObject through the injected instantiator and keeps
 * them, in order of adding, as root behaviours.
 */
using System.Collections.Generic;
using Bindito.Core;
using Bindito.Unity;
using UnityEngine;

namespace Timberborn.BehaviorSystem
{
  public class BehaviorManager : MonoBehaviour
  {
    private readonly List<MonoBehaviour> _rootBehaviors = new();
    private IInstantiator _instantiator;

    public IReadOnlyList<MonoBehaviour> RootBehaviors => _rootBehaviors;

    [Inject]
    public void InjectDependencies(IInstantiator instantiator)
    {
      _instantiator = instantiator;
    }

    public T AddRootBehavior<T>() where T : MonoBehaviour
    {
      // Needs InjectDependencies to have run first; adding the same type twice adds two components
      // and two list entries.
      T rootBehavior = _instantiator.AddComponent<T>(gameObject);
      _rootBehaviors.Add(rootBehavior);
      return rootBehavior;
    }
  }
}
