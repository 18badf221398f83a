/*
 * Event payload carrying the debug-mode value that the toggle has just set.
 */
namespace Timberborn.Debugging
{
  public class DebugModeToggledEvent
  {
    public bool Enabled { get; }

    public DebugModeToggledEvent(bool enabled) => Enabled = enabled;
  }
}
