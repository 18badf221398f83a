/*
 * Collects alert fragments with their sort orders through a Builder; AlertPanel reads Fragments
 * and sorts them.
 */
using System.Collections.Generic;

namespace Timberborn.AlertPanelSystem
{
  public class AlertPanelModule
  {
    private readonly List<(IAlertFragment Fragment, int Order)> _fragments;

    private AlertPanelModule(List<(IAlertFragment, int)> fragments)
    {
      _fragments = fragments;
    }

    public IReadOnlyList<(IAlertFragment Fragment, int Order)> Fragments => _fragments;

    public class Builder
    {
      private readonly List<(IAlertFragment, int)> _fragments = new();

      public void AddAlertFragment(IAlertFragment fragment, int order)
      {
        _fragments.Add((fragment, order));
      }

      public AlertPanelModule Build()
      {
        // The module keeps the builder's own list, so fragments added after Build still appear in
        // the module.
        return new AlertPanelModule(_fragments);
      }
    }
  }
}
