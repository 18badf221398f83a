// Stand-in for the engine's one-argument UnityEvent.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
  /// <summary>
  /// Unlike Unity's UnityEvent, this stub has no RemoveListener or RemoveAllListeners, so a
  /// listener stays registered.
  /// </summary>
  public class UnityEvent<T0>
  {
    private readonly List<Action<T0>> _listeners = new List<Action<T0>>();

    public void AddListener(Action<T0> call) => _listeners.Add(call);

    public void Invoke(T0 arg0)
    {
      foreach (Action<T0> listener in _listeners.ToArray())
      {
        listener(arg0);
      }
    }
  }
}
