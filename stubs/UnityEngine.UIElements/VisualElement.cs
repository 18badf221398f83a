// Stand-in for the engine's VisualElement: a node of the UI tree with name, classes, style and callbacks.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UIElements
{
  public class VisualElement
  {
    private readonly List<VisualElement> _children = new List<VisualElement>();
    private readonly HashSet<string> _classes = new HashSet<string>();
    private readonly List<Delegate> _callbacks = new List<Delegate>();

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

    /// <summary>
    /// Here a callback registered twice runs twice; Unity's RegisterCallback keeps one registration
    /// per callback and event type.
    /// </summary>
    public void RegisterCallback<TEventType>(Action<TEventType> callback) => _callbacks.Add(callback);

    // Calls the callbacks for the event on this element, then bubbles up through the parents.
    internal void SendEvent<TEventType>(TEventType evt)
    {
      // In this stub every event bubbles and there is no trickle-down phase, unlike Unity's
      // dispatcher.
      for (VisualElement element = this; element != null; element = element.parent)
      {
        foreach (Action<TEventType> callback in element._callbacks.OfType<Action<TEventType>>().ToArray())
        {
          callback(evt);
        }
      }
    }
  }
}
