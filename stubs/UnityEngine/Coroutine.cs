// Stand-in for the engine's Coroutine: an IEnumerator stepped once per frame.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
  public sealed class Coroutine
  {
    private readonly Stack<IEnumerator> _routines = new Stack<IEnumerator>();

    internal Coroutine(MonoBehaviour owner, IEnumerator routine)
    {
      Owner = owner;
      _routines.Push(routine);
    }

    internal MonoBehaviour Owner { get; }

    internal bool Done => _routines.Count == 0;

    // Runs to the next yield; a yielded IEnumerator runs nested, anything else waits a frame.
    internal void Step()
    {
      while (_routines.Count > 0)
      {
        IEnumerator top = _routines.Peek();
        if (!top.MoveNext())
        {
          _routines.Pop();
        }
        else if (top.Current is IEnumerator nested)
        {
          _routines.Push(nested);
        }
        else
        {
          return;
        }
      }
    }

    internal void Stop() => _routines.Clear();
  }
}
