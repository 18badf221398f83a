// Stand-in for the engine's UnityEvent: a list of listeners called by Invoke.
using System.Collections.Generic;

namespace UnityEngine.Events
{
  public class UnityEvent
  {
    private readonly List<UnityAction> _listeners = new List<UnityAction>();

    public void AddListener(UnityAction call) => _listeners.Add(call);

    public void RemoveListener(UnityAction call) => _listeners.Remove(call);

    public void RemoveAllListeners() => _listeners.Clear();

    public void Invoke()
    {
      foreach (UnityAction listener in _listeners.ToArray())
      {
        listener();
      }
    }
  }
}
