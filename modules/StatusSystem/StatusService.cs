/*
 * Holds one shared list of every active status toggle across all subjects. StatusSubject adds and
 * removes entries as toggles change, and duplicates are not filtered.
 */
using System.Collections.Generic;

namespace Timberborn.StatusSystem
{
  public class StatusService
  {
    private readonly List<StatusToggle> _activeStatuses = new();

    public IEnumerable<StatusToggle> ActiveStatuses => _activeStatuses;

    public void AddActiveStatus(StatusToggle statusToggle)
    {
      _activeStatuses.Add(statusToggle);
    }

    public void RemoveActiveStatus(StatusToggle statusToggle)
    {
      _activeStatuses.Remove(statusToggle);
    }
  }
}
