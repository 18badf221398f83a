// Stand-in for the engine's VisualElement: a node of the UI tree with name, classes, style and callbacks.
using System;
using System.Collections.Generic;

namespace UnityEngine.UIElements
{
  public class VisualElement
  {
    private readonly List<VisualElement> _children = new List<VisualElement>();
    private readonly List<string> _classes = new List<string>();
    private readonly Dictionary<Type, List<Delegate>> _callbacks = new Dictionary<Type, List<Delegate>>();

    public string name { get; set; }

    public object userData { get; set; }

    public string tooltip { get; set; }

    public VisualElement parent { get; private set; }

    public IStyle style { get; } = new InlineStyle();

    public bool enabledSelf { get; private set; } = true;

    public bool enabledInHierarchy => enabledSelf && (parent == null || parent.enabledInHierarchy);

    public int childCount => _children.Count;

    public VisualElement this[int index] => _children[index];

    public VisualElement ElementAt(int index) => _children[index];

    public IEnumerable<VisualElement> Children() => _children.ToArray();

    public void Add(VisualElement child)
    {
      child.RemoveFromHierarchy();
      child.parent = this;
      _children.Add(child);
    }

    public void Remove(VisualElement element)
    {
      if (element.parent != this)
      {
        throw new ArgumentException("This VisualElement is not my child");
      }
      _children.Remove(element);
      element.parent = null;
    }

    public void RemoveFromHierarchy() => parent?.Remove(this);

    public void Clear()
    {
      foreach (VisualElement child in _children)
      {
        child.parent = null;
      }
      _children.Clear();
    }

    public void SetEnabled(bool newValue) => enabledSelf = newValue;

    public bool ClassListContains(string cls) => _classes.Contains(cls);

    public void AddToClassList(string className)
    {
      if (!_classes.Contains(className))
      {
        _classes.Add(className);
      }
    }

    public void RemoveFromClassList(string className) => _classes.Remove(className);

    public void EnableInClassList(string className, bool enable)
    {
      if (enable)
      {
        AddToClassList(className);
      }
      else
      {
        RemoveFromClassList(className);
      }
    }

    public void RegisterCallback<TEventType>(EventCallback<TEventType> callback)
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

    public void UnregisterCallback<TEventType>(EventCallback<TEventType> callback)
    {
      if (_callbacks.TryGetValue(typeof(TEventType), out List<Delegate> callbacks))
      {
        callbacks.Remove(callback);
      }
    }

    // Calls the callbacks for the event on this element, then bubbles up through the parents.
    internal void SendEvent<TEventType>(TEventType evt)
    {
      for (VisualElement element = this; element != null; element = element.parent)
      {
        if (element._callbacks.TryGetValue(typeof(TEventType), out List<Delegate> callbacks))
        {
          foreach (EventCallback<TEventType> callback in callbacks.ToArray())
          {
            callback(evt);
          }
        }
      }
    }
  }
}
