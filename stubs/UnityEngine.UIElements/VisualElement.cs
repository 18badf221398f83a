// Stand-in for the engine's VisualElement: a node of the UI tree with name, classes, style and callbacks.
using System;
using System.Collections.Generic;

namespace UnityEngine.UIElements
{
  public class VisualElement
  {
    private readonly List<VisualElement> _children = new List<VisualElement>();
    private readonly HashSet<string> _classes = new HashSet<string>();
    private readonly Dictionary<Type, List<Delegate>> _callbacks = new Dictionary<Type, List<Delegate>>();

    public string name { get; set; }

    public string tooltip { get; set; }

    public VisualElement parent { get; private set; }

    public InlineStyle style { get; } = new InlineStyle();

    public bool enabledSelf { get; private set; } = true;

    public bool enabledInHierarchy => enabledSelf && (parent == null || parent.enabledInHierarchy);

    public int childCount => _children.Count;

    public IEnumerable<VisualElement> Children() => _children.ToArray();

    public void Add(VisualElement child)
    {
      child.parent?.Remove(child);
      child.parent = this;
      _children.Add(child);
    }

    public void Remove(VisualElement element)
    {
      _children.Remove(element);
      element.parent = null;
    }

    public void Clear()
    {
      foreach (VisualElement child in _children)
      {
        child.parent = null;
      }
      _children.Clear();
    }

    public void SetEnabled(bool newValue) => enabledSelf = newValue;

    public void EnableInClassList(string className, bool enable)
    {
      if (enable)
      {
        _classes.Add(className);
      }
      else
      {
        _classes.Remove(className);
      }
    }

    public void RegisterCallback<TEventType>(Action<TEventType> callback)
    {
      if (!_callbacks.TryGetValue(typeof(TEventType), out List<Delegate> callbacks))
      {
        _callbacks[typeof(TEventType)] = callbacks = new List<Delegate>();
      }
      if (!callbacks.Contains(callback))
      {
        callbacks.Add(callback);
      }
    }

    // Calls the callbacks for the event on this element, then bubbles up through the parents.
    internal void SendEvent<TEventType>(TEventType evt)
    {
      for (VisualElement element = this; element != null; element = element.parent)
      {
        if (element._callbacks.TryGetValue(typeof(TEventType), out List<Delegate> callbacks))
        {
          foreach (Action<TEventType> callback in callbacks.ToArray())
          {
            callback(evt);
          }
        }
      }
    }
  }
}
