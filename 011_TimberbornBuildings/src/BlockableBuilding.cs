using System;
using UnityEngine;

namespace Timberborn.Buildings
{
  public class BlockableBuilding : MonoBehaviour
  {
    public event EventHandler BuildingBlocked;

    public event EventHandler BuildingUnblocked;

    public bool IsUnblocked { get; private set; } = true;

    /// <summary>
    /// Raises BuildingBlocked or BuildingUnblocked only when the state changes.
    /// </summary>
    public void SetBlocked(bool blocked)
    {
      if (IsUnblocked != blocked)
      {
        return;
      }
      IsUnblocked = !blocked;
      (blocked ? BuildingBlocked : BuildingUnblocked)?.Invoke(this, EventArgs.Empty);
    }
  }
}
