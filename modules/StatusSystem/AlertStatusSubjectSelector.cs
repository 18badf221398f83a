/*
 * Cycles through the subjects of an alert group, one per call, and remembers a separate position
 * for each group key.
 */
using System.Collections.Generic;
using System.Linq;
using Timberborn.SelectionSystem;

namespace Timberborn.StatusSystem
{
  public class AlertStatusSubjectSelector
  {
    private readonly SelectionManager _selectionManager;
    private readonly Dictionary<string, int> _nextIndices = new();

    public AlertStatusSubjectSelector(SelectionManager selectionManager)
    {
      _selectionManager = selectionManager;
    }

    public void SelectNext(IGrouping<string, StatusToggle> alert)
    {
      List<StatusToggle> statusToggles = alert.ToList();
      _nextIndices.TryGetValue(alert.Key, out int index);
      // The stored index only grows and the modulo wraps it. With 3 toggles, successive calls pick
      // 0, 1, 2, 0, and a group that has shrunk still yields a valid index.
      _selectionManager.FocusOn(statusToggles[index % statusToggles.Count].Subject.gameObject);
      _nextIndices[alert.Key] = index + 1;
    }
  }
}
