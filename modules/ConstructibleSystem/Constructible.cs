/*
 * Posts an event on the event bus each time its building enters the finished state; leaving that
 * state does nothing.
 */
using Bindito.Core;
using Timberborn.SingletonSystem;
using UnityEngine;

namespace Timberborn.ConstructibleSystem
{
  public class Constructible : MonoBehaviour, IFinishedStateListener
  {
    private EventBus _eventBus;

    [Inject]
    public void InjectDependencies(EventBus eventBus) => _eventBus = eventBus;

    /// <summary>
    /// InjectDependencies must have run first, or _eventBus is null here.
    /// </summary>
    public void OnEnterFinishedState() => _eventBus.Post(new ConstructibleEnteredFinishedStateEvent(this));

    public void OnExitFinishedState()
    {
    }
  }
}
