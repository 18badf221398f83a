// Stands in for the dependency-injection library: a configurator that binds parts of its prefab's instances.
using System.Collections.Generic;
using Bindito.Core;
using UnityEngine;

namespace Bindito.Unity {
  public abstract class PrefabConfigurator : MonoBehaviour, IConfigurator {
    public GameObject Prefab;
    internal readonly List<GameObject> Instances = new();

    public abstract void Configure(IContainerDefinition containerDefinition);

    // The instance stays inactive until the container has injected it.
    protected T GetInstanceFromPrefab<T>() {
      var instance = Instantiator.CopyInactive(Prefab, transform);
      Instances.Add(instance);
      return instance.GetComponent<T>();
    }
  }
}
