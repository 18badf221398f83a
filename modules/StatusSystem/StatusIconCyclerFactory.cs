/*
 * Adds a StatusIconCycler component to an entity and registers it with the updater so it is cycled
 * on every tick. The updater must be injected before Create is called.
 */
using Bindito.Core;
using UnityEngine;

namespace Timberborn.StatusSystem
{
  public class StatusIconCyclerFactory : MonoBehaviour
  {
    private StatusIconCyclerUpdater _statusIconCyclerUpdater;

    [Inject]
    public void InjectDependencies(StatusIconCyclerUpdater statusIconCyclerUpdater)
    {
      _statusIconCyclerUpdater = statusIconCyclerUpdater;
    }

    public StatusIconCycler Create(GameObject entity)
    {
      StatusIconCycler statusIconCycler = entity.AddComponent<StatusIconCycler>();
      _statusIconCyclerUpdater.Add(statusIconCycler);
      return statusIconCycler;
    }
  }
}
