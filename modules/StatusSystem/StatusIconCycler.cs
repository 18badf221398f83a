/*
 * Rotates ShownInstance through the added status instances whose floating icon is shown. If the
 * current one is no longer among them, IndexOf gives -1 and the first is chosen. With shown [A, B,
 * C], B moves to C and C wraps to A; an empty list gives null.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Timberborn.StatusSystem
{
  public class StatusIconCycler : MonoBehaviour
  {
    private readonly List<StatusInstance> _statusInstances = new();

    public StatusInstance ShownInstance { get; private set; }

    public void Add(StatusInstance statusInstance)
    {
      _statusInstances.Add(statusInstance);
    }

    public void Cycle()
    {
      List<StatusInstance> shown = _statusInstances.Where(instance => instance.StatusToggle.FloatingIconShown).ToList();
      int next = shown.IndexOf(ShownInstance) + 1;
      ShownInstance = shown.Count > 0 ? shown[next % shown.Count] : null;
    }
  }
}
