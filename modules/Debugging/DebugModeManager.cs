/*
 * Holds the debug-mode flag, which starts off, and posts a DebugModeToggledEvent with the new
 * value after each toggle.
 */
using Timberborn.SingletonSystem;

namespace Timberborn.Debugging
{
  public class DebugModeManager
  {
    private readonly EventBus _eventBus;

    public bool Enabled { get; private set; }

    public DebugModeManager(EventBus eventBus) => _eventBus = eventBus;

    public void ToggleDebugMode()
    {
      Enabled = !Enabled;
      _eventBus.Post(new DebugModeToggledEvent(Enabled));
    }
  }
}
