/*
 * Alert panel fragment that rebuilds one button per alert group on each update, labelled with the
 * group's alert description and subject count. Clicking a button asks AlertStatusSubjectSelector
 * to focus the next subject of that group. InitializeAlertFragment must run first, because updates
 * use its root.
 */
using System.Linq;
using Timberborn.AlertPanelSystem;
using UnityEngine.UIElements;

namespace Timberborn.StatusSystem
{
  internal class StatusAlertFragment : IAlertFragment
  {
    private readonly StatusAggregator _statusAggregator;
    private readonly AlertStatusSubjectSelector _alertStatusSubjectSelector;
    private VisualElement _root;

    public StatusAlertFragment(StatusAggregator statusAggregator, AlertStatusSubjectSelector alertStatusSubjectSelector)
    {
      _statusAggregator = statusAggregator;
      _alertStatusSubjectSelector = alertStatusSubjectSelector;
    }

    public VisualElement InitializeAlertFragment()
    {
      _root = new VisualElement { name = "StatusAlertFragment" };
      return _root;
    }

    public void UpdateAlertFragment()
    {
      _root.Clear();
      // Only the first toggle's IsAlert and AlertDescription are read for the whole group.
      foreach (IGrouping<string, StatusToggle> alert in _statusAggregator.StatusGroups.Where(group => group.First().IsAlert))
      {
        var button = new Button { text = $"{alert.First().AlertDescription} ({alert.Count()})" };
        // The handler keeps the group snapshot from this update, and the next update replaces the
        // button.
        button.clicked += () => _alertStatusSubjectSelector.SelectNext(alert);
        _root.Add(button);
      }
    }
  }
}
