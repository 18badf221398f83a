/*
 * On load, builds the tool panel's root element from the fragments of every ToolPanelModule.
 */
using System.Collections.Generic;
using System.Linq;
using Timberborn.SingletonSystem;
using UnityEngine.UIElements;

namespace Timberborn.ToolPanelSystem
{
  public class ToolPanel : ILoadableSingleton
  {
    private readonly IEnumerable<ToolPanelModule> _toolPanelModules;

    public ToolPanel(IEnumerable<ToolPanelModule> toolPanelModules)
    {
      _toolPanelModules = toolPanelModules;
    }

    public VisualElement Root { get; } = new VisualElement();

    public void Load()
    {
      // OrderBy is stable, so fragments in the same section keep module order first and then the
      // order they were added in.
      IEnumerable<IToolFragment> fragments = _toolPanelModules.SelectMany(module => module.Fragments)
          .OrderBy(entry => entry.Section).Select(entry => entry.Fragment);
      foreach (IToolFragment fragment in fragments)
      {
        Root.Add(fragment.InitializeFragment());
      }
    }
  }
}
