/*
 * An on/off switch that raises StateChanged only when its state actually flips, so repeated TurnOn
 * or TurnOff calls do nothing.
 */
using System;

namespace Timberborn.Buildings
{
  public class BuildingLightToggle
  {
    public event EventHandler StateChanged;

    public bool IsOn { get; private set; }

    public void TurnOn()
    {
      if (this.IsOn)
        return;
      this.IsOn = true;
      // The handler is copied to a local so it cannot become null between the check and the call.
      EventHandler stateChanged = this.StateChanged;
      if (stateChanged == null)
        return;
      stateChanged(this, EventArgs.Empty);
    }

    public void TurnOff()
    {
      if (!this.IsOn)
        return;
      this.IsOn = false;
      EventHandler stateChanged = this.StateChanged;
      if (stateChanged == null)
        return;
      stateChanged(this, EventArgs.Empty);
    }
  }
}
