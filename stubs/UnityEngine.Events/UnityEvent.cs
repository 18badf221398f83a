// Stand-in for the engine's UnityEvent: a list of listeners called by Invoke.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
  public class UnityEvent
  {
    private readonly List<Action> _listeners = new List<Action>();

    public void AddListener(Action call) => _listeners.Add(call);

    public void Invoke()
    {
      foreach (Action listener in _listeners.ToArray())
      {
        listener();
      }
    }
  }
}
