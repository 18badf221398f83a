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

    // The active statuses of all entities, one group per status (its sprite name).
    public IEnumerable<IGrouping<string, StatusToggle>> StatusGroups =>
        _statusService.ActiveStatuses.GroupBy(statusToggle => statusToggle.SpriteName).ToList();
  }
}
