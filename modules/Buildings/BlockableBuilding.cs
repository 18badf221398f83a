/*
 * Holds a blocked flag that starts unblocked, and raises BuildingBlocked or BuildingUnblocked only
 * when the flag changes.
 */
using System;
using UnityEngine;

namespace Timberborn.Buildings
{
  public class BlockableBuilding : MonoBehaviour
  {
    public event EventHandler BuildingBlocked;

    public event EventHandler BuildingUnblocked;

    public bool IsUnblocked { get; private set; } = true;

    public void SetBlocked(bool blocked)
    {
      // IsUnblocked equal to blocked means no change; for example, SetBlocked(true) while already
      // blocked returns here.
      if (IsUnblocked != blocked)
      {
        return;
      }
      IsUnblocked = !blocked;
      (blocked ? BuildingBlocked : BuildingUnblocked)?.Invoke(this, EventArgs.Empty);
    }
  }
}
