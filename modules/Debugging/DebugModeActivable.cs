/*
 * Keeps its game object active only while debug mode is on: it reads the current state at Start,
 * then follows toggle events from the event bus.
 */
using Bindito.Core;
using Timberborn.SingletonSystem;
using UnityEngine;

namespace Timberborn.Debugging
{
  public class DebugModeActivable : MonoBehaviour
  {
    private EventBus _eventBus;
    private DebugModeManager _debugModeManager;

    [Inject]
    public void InjectDependencies(EventBus eventBus, DebugModeManager debugModeManager)
    {
      _eventBus = eventBus;
      _debugModeManager = debugModeManager;
    }

    private void Start()
    {
      _eventBus.Register(this);
      // Sets the starting state, because toggles that happened before registration never reach
      // this handler.
      gameObject.SetActive(_debugModeManager.Enabled);
    }

    [OnEvent]
    public void OnDebugModeToggled(DebugModeToggledEvent debugModeToggledEvent) => gameObject.SetActive(debugModeToggledEvent.Enabled);
  }
}
