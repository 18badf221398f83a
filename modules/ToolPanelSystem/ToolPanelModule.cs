/*
 * Groups tool panel fragments with the section each belongs to, collected through its Builder.
 */
using System.Collections.Generic;

namespace Timberborn.ToolPanelSystem
{
  public class ToolPanelModule
  {
    private readonly List<(IToolFragment Fragment, ToolPanelSection Section)> _fragments;

    private ToolPanelModule(List<(IToolFragment, ToolPanelSection)> fragments)
    {
      _fragments = fragments;
    }

    public IReadOnlyList<(IToolFragment Fragment, ToolPanelSection Section)> Fragments => _fragments;

    public class Builder
    {
      private readonly List<(IToolFragment, ToolPanelSection)> _fragments = new();

      public void AddFragment(IToolFragment fragment, ToolPanelSection section)
      {
        _fragments.Add((fragment, section));
      }

      public ToolPanelModule Build()
      {
        // The module keeps the builder's own list, so fragments added to the builder afterwards
        // also appear in the module.
        return new ToolPanelModule(_fragments);
      }
    }
  }
}
