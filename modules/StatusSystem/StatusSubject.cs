/*
 * A Unity component that owns an entity's status toggles and mirrors their active state into the
 * shared StatusService. Toggles are attached through RegisterStatus, which links them back to this
 * subject so their Activate and Deactivate calls reach OnStatusToggled. Each registered toggle
 * also gets a status instance in one icon cycler per entity, created on the first registration. On
 * deletion the toggles are detached and withdrawn from the service.
 */
using System.Collections.Generic;
using System.Linq;
using Bindito.Core;
using Timberborn.EntitySystem;
using UnityEngine;

namespace Timberborn.StatusSystem
{
  public class StatusSubject : MonoBehaviour, IDeletableEntity
  {
    private readonly List<StatusToggle> _statusToggles = new();
    private StatusService _statusService;
    private StatusInstanceFactory _statusInstanceFactory;
    private StatusIconCyclerFactory _statusIconCyclerFactory;
    private StatusIconCycler _statusIconCycler;

    [Inject]
    public void InjectDependencies(StatusService statusService, StatusInstanceFactory statusInstanceFactory,
                                   StatusIconCyclerFactory statusIconCyclerFactory)
    {
      _statusService = statusService;
      _statusInstanceFactory = statusInstanceFactory;
      _statusIconCyclerFactory = statusIconCyclerFactory;
    }

    public IEnumerable<StatusToggle> ActiveStatuses => _statusToggles.Where(statusToggle => statusToggle.IsActive);

    public void RegisterStatus(StatusToggle statusToggle)
    {
      // Setting Subject first lets later Activate or Deactivate calls on the toggle report back
      // here.
      statusToggle.Subject = this;
      _statusToggles.Add(statusToggle);
      // A toggle activated before registration never reached the service, so its current state is
      // reported now.
      if (statusToggle.IsActive)
      {
        _statusService.AddActiveStatus(statusToggle);
      }
      // The cycler is built lazily, so entities that never register a status never get one.
      _statusIconCycler ??= _statusIconCyclerFactory.Create(gameObject);
      _statusIconCycler.Add(_statusInstanceFactory.Create(statusToggle));
    }

    public void DeleteEntity()
    {
      // Detaching stops later toggling from re-adding the status, and removing an inactive toggle
      // from the service list changes nothing.
      foreach (StatusToggle statusToggle in _statusToggles)
      {
        statusToggle.Subject = null;
        _statusService.RemoveActiveStatus(statusToggle);
      }
    }

    internal void OnStatusToggled(StatusToggle statusToggle)
    {
      if (statusToggle.IsActive)
      {
        _statusService.AddActiveStatus(statusToggle);
      }
      else
      {
        _statusService.RemoveActiveStatus(statusToggle);
      }
    }
  }
}
