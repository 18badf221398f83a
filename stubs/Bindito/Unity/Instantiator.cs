// Stands in for the dependency-injection library: the instantiator every container binds.
using System.Collections.Generic;
using Bindito.Core;
using UnityEngine;

namespace Bindito.Unity {
  internal class Instantiator : IInstantiator {
    private readonly Container _container;
    private readonly HashSet<object> _injected = new(ReferenceEqualityComparer.Instance);

    public Instantiator(Container container) {
      _container = container;
    }

    public T AddComponent<T>(GameObject gameObject) where T : Component {
      var wasActive = gameObject.activeSelf;
      gameObject.SetActive(false);
      var component = gameObject.AddComponent<T>();
      InjectOnce(component);
      gameObject.SetActive(wasActive);
      return component;
    }

    public GameObject Instantiate(GameObject prefab, Transform parent) {
      var gameObject = InstantiateInactive(prefab, parent);
      InjectAndActivate(gameObject, prefab.activeSelf);
      return gameObject;
    }

    public GameObject InstantiateInactive(GameObject prefab, Transform parent) {
      return CopyInactive(prefab, parent);
    }

    public void InjectAndActivate(GameObject gameObject, bool active) {
      InjectComponents(gameObject);
      gameObject.SetActive(active);
    }

    internal static GameObject CopyInactive(GameObject prefab, Transform parent) {
      var prefabWasActive = prefab.activeSelf;
      prefab.SetActive(false);
      var copy = Object.Instantiate(prefab, parent);
      prefab.SetActive(prefabWasActive);
      return copy;
    }

    internal void InjectComponents(GameObject gameObject) {
      foreach (var component in gameObject.GetComponentsInChildren<Component>(true)) {
        InjectOnce(component);
      }
    }

    internal void InjectOnce(Component component) {
      if (_injected.Add(component)) {
        _container.Inject(component);
      }
    }
  }
}
