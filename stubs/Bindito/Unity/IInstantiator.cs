// Stands in for the dependency-injection library: creates components and objects injected before their Awake.
using UnityEngine;

namespace Bindito.Unity {
  public interface IInstantiator {
    T AddComponent<T>(GameObject gameObject) where T : Component;
    GameObject Instantiate(GameObject prefab, Transform parent);
    // A copy left inactive, so components can be added before InjectAndActivate.
    GameObject InstantiateInactive(GameObject prefab, Transform parent);
    // Injects every component of the tree not injected yet, then sets the object active or not.
    void InjectAndActivate(GameObject gameObject, bool active);
  }
}
