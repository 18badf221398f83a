/*
 * A status that an entity can switch on and off, with a sprite, a description and an optional
 * alert text. Activate and Deactivate change state only on a real transition, and then notify the
 * owning StatusSubject if one is set. The activation time is recorded so that the floating icon
 * appears only after the configured delay.
 */
using UnityEngine;

namespace Timberborn.StatusSystem
{
  public class StatusToggle
  {
    private readonly float _floatingIconDelay;
    private float _activationTime;

    private StatusToggle(string spriteName, string description, string alertDescription, float floatingIconDelay)
    {
      SpriteName = spriteName;
      Description = description;
      AlertDescription = alertDescription;
      _floatingIconDelay = floatingIconDelay;
    }

    public string SpriteName { get; }

    public string Description { get; }

    // Null for a status without an alert.
    public string AlertDescription { get; }

    public bool IsAlert => AlertDescription != null;

    public bool IsActive { get; private set; }

    internal StatusSubject Subject { get; set; }

    /// <summary>
    /// Example: with delay 2 and activation at time 10, this is true from time 12 while the status
    /// stays active; the alert factory uses delay 0, so its icon shows at once.
    /// </summary>
    internal bool FloatingIconShown => IsActive && Time.time - _activationTime >= _floatingIconDelay;

    public static StatusToggle CreateNormalStatusWithFloatingIcon(string spriteName, string description, float delay)
    {
      return new StatusToggle(spriteName, description, null, delay);
    }

    public static StatusToggle CreateNormalStatusWithAlertAndFloatingIcon(string spriteName, string description, string alertDescription)
    {
      return new StatusToggle(spriteName, description, alertDescription, 0);
    }

    public void Activate()
    {
      if (!IsActive)
      {
        IsActive = true;
        _activationTime = Time.time;
        // With no subject yet, the state still changes, and RegisterStatus reports it later.
        Subject?.OnStatusToggled(this);
      }
    }

    public void Deactivate()
    {
      if (IsActive)
      {
        IsActive = false;
        Subject?.OnStatusToggled(this);
      }
    }
  }
}
