// Stands in for the dependency-injection library: a configurator that binds parts of its prefab's instances.
using System.Collections.Generic;
using Bindito.Core;
using UnityEngine;

namespace Bindito.Unity {
  public abstract class PrefabConfigurator : MonoBehaviour, IConfigurator {
    public GameObject Prefab;
    private readonly List<GameObject> _instances = new();

    public abstract void Configure(IContainerDefinition containerDefinition);

    // The instance stays inactive until the container has injected it.
    protected T GetInstanceFromPrefab<T>() {
      var instance = Instantiator.CopyInactive(Prefab, transform);
      _instances.Add(instance);
      return instance.GetComponent<T>();
    }

    internal List<GameObject> TakeInstances() {
      var instances = new List<GameObject>(_instances);
      _instances.Clear();
      return instances;
    }
  }
}
