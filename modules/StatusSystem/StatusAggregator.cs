/*
 * Groups the active statuses by sprite name. ToList fixes the grouping when it is read, so each
 * read of StatusGroups builds a fresh snapshot.
 */
using System.Collections.Generic;
using System.Linq;

namespace Timberborn.StatusSystem
{
  public class StatusAggregator
  {
    private readonly StatusService _statusService;

    public StatusAggregator(StatusService statusService)
    {
      _statusService = statusService;
    }

    public IEnumerable<IGrouping<string, StatusToggle>> StatusGroups =>
        _statusService.ActiveStatuses.GroupBy(statusToggle => statusToggle.SpriteName).ToList();
  }
}
