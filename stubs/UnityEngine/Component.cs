// Stand-in for the engine's Component: a part of a GameObject.
using System;

namespace UnityEngine
{
  public class Component : Object
  {
    internal GameObject _gameObject;
    internal bool _awoken;
    internal bool _started;

    public GameObject gameObject => _gameObject;

    public Transform transform => _gameObject?.transform;

    public override string name
    {
      get => _gameObject?.name;
      set => _gameObject.name = value;
    }

    public T GetComponent<T>() => _gameObject.GetComponent<T>();

    public Component GetComponent(Type type) => _gameObject.GetComponent(type);

    public T[] GetComponents<T>() => _gameObject.GetComponents<T>();

    public T GetComponentInChildren<T>(bool includeInactive = false) =>
      _gameObject.GetComponentInChildren<T>(includeInactive);

    public T[] GetComponentsInChildren<T>(bool includeInactive = false) =>
      _gameObject.GetComponentsInChildren<T>(includeInactive);

    public T GetComponentInParent<T>(bool includeInactive = false) =>
      _gameObject.GetComponentInParent<T>(includeInactive);
  }
}
