// Stand-in for the engine's GameObject: active state, components and the transform tree.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
  public sealed class GameObject : Object
  {
    internal readonly List<Component> Components = new List<Component>();
    internal bool _activeSelf = true;
    internal bool _destroying;

    public GameObject() : this("New Game Object")
    {
    }

    public GameObject(string name)
    {
      this.name = name;
      transform = new Transform();
      Attach(transform);
      EngineLoop.Register(this);
    }

    public Transform transform { get; }

    public bool activeSelf => _activeSelf;

    public bool activeInHierarchy =>
      _activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

    public void SetActive(bool value)
    {
      if (_activeSelf == value)
      {
        return;
      }
      _activeSelf = value;
      // Activation sends only Awake here; Unity also sends OnEnable to the behaviours, and
      // OnDisable when the object is deactivated.
      EngineLoop.Awaken(this);
    }

    public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

    public Component AddComponent(Type componentType)
    {
      var component = (Component)Activator.CreateInstance(componentType, true);
      Attach(component);
      EngineLoop.Awaken(this);
      return component;
    }

    public T GetComponent<T>() => Components.OfType<T>().FirstOrDefault();

    public Component GetComponent(Type type) => Components.FirstOrDefault(type.IsInstanceOfType);

    public T[] GetComponents<T>() => Components.OfType<T>().ToArray();

    public T GetComponentInChildren<T>(bool includeInactive = false) =>
      GetComponentsInChildren<T>(includeInactive).FirstOrDefault();

    public T[] GetComponentsInChildren<T>(bool includeInactive = false)
    {
      var found = new List<T>();
      Collect(this, includeInactive, found);
      return found.ToArray();
    }

    public T GetComponentInParent<T>()
    {
      for (Transform t = transform; t is not null; t = t.parent)
      {
        T component = t.gameObject.activeInHierarchy ? t.gameObject.GetComponent<T>() : default;
        if (component != null)
        {
          return component;
        }
      }
      return default;
    }

    internal void Attach(Component component)
    {
      component._gameObject = this;
      Components.Add(component);
    }

    private static void Collect<T>(GameObject gameObject, bool includeInactive, List<T> found)
    {
      if (!includeInactive && !gameObject.activeInHierarchy)
      {
        return;
      }
      found.AddRange(gameObject.Components.OfType<T>());
      foreach (Transform child in gameObject.transform.Children)
      {
        Collect(child.gameObject, includeInactive, found);
      }
    }
  }
}
