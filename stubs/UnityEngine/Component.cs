// Stand-in for the engine's Component: a part of a GameObject.
namespace UnityEngine
{
  public class Component : Object
  {
    internal GameObject _gameObject;
    internal bool _awoken;
    internal bool _started;

    public GameObject gameObject => _gameObject;

    public Transform transform => _gameObject.transform;

    public override string name
    {
      get => _gameObject.name;
      set => _gameObject.name = value;
    }

    public T GetComponent<T>() => _gameObject.GetComponent<T>();

    public T[] GetComponents<T>() => _gameObject.GetComponents<T>();

    public T GetComponentInChildren<T>() => _gameObject.GetComponentInChildren<T>();

    public T[] GetComponentsInChildren<T>(bool includeInactive) =>
      _gameObject.GetComponentsInChildren<T>(includeInactive);
  }
}
