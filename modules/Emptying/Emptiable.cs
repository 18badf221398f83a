/*
 * Tracks whether a building is marked for emptying, shows this with a floating status icon, and
 * raises EmptiableChanged on every mark or unmark, even when the flag already had that value.
 */
using System;
using Bindito.Core;
using Timberborn.Localization;
using Timberborn.StatusSystem;
using UnityEngine;

namespace Timberborn.Emptying
{
  public class Emptiable : MonoBehaviour
  {
    private static readonly string MarkedForEmptyingLocKey = "Emptying.MarkedForEmptying";
    private ILoc _loc;
    private StatusToggle _markedForEmptyingStatus;

    public event EventHandler EmptiableChanged;

    public bool IsMarkedForEmptying { get; private set; }

    [Inject]
    public void InjectDependencies(ILoc loc)
    {
      _loc = loc;
    }

    private void Awake()
    {
      // Built in Awake from localized text, so ILoc must be injected first, and a StatusSubject
      // must be on the same GameObject.
      _markedForEmptyingStatus =
        StatusToggle.CreateNormalStatusWithFloatingIcon("MarkedForEmptying", _loc.T(MarkedForEmptyingLocKey), 0f);
      GetComponent<StatusSubject>().RegisterStatus(_markedForEmptyingStatus);
    }

    public void MarkForEmptyingWithStatus()
    {
      IsMarkedForEmptying = true;
      _markedForEmptyingStatus.Activate();
      EmptiableChanged?.Invoke(this, EventArgs.Empty);
    }

    public void UnmarkForEmptying()
    {
      IsMarkedForEmptying = false;
      _markedForEmptyingStatus.Deactivate();
      EmptiableChanged?.Invoke(this, EventArgs.Empty);
    }
  }
}
