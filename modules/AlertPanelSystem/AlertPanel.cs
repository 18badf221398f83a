/*
 * Builds one UI root from the fragments of all alert panel modules and refreshes them every frame.
 * Load gathers every module's fragments and sorts them by order. It adds each initialized element
 * to Root, then attaches an AlertPanelUpdater that calls UpdateFragments on each Update.
 */
using System.Collections.Generic;
using System.Linq;
using Bindito.Unity;
using Timberborn.SingletonSystem;
using UnityEngine;
using UnityEngine.UIElements;

namespace Timberborn.AlertPanelSystem
{
  public class AlertPanel : ILoadableSingleton
  {
    private readonly IEnumerable<AlertPanelModule> _alertPanelModules;
    private readonly IInstantiator _instantiator;
    private readonly List<IAlertFragment> _fragments = new();

    public AlertPanel(IEnumerable<AlertPanelModule> alertPanelModules, IInstantiator instantiator)
    {
      _alertPanelModules = alertPanelModules;
      _instantiator = instantiator;
    }

    public VisualElement Root { get; } = new VisualElement();

    public void Load()
    {
      // OrderBy is stable, so fragments with equal order keep module enumeration order; a second
      // Load would add every fragment and element again.
      _fragments.AddRange(_alertPanelModules.SelectMany(module => module.Fragments)
          .OrderBy(entry => entry.Order).Select(entry => entry.Fragment));
      foreach (IAlertFragment fragment in _fragments)
      {
        Root.Add(fragment.InitializeAlertFragment());
      }
      _instantiator.AddComponent<AlertPanelUpdater>(new GameObject(nameof(AlertPanel)));
    }

    public void UpdateFragments()
    {
      foreach (IAlertFragment fragment in _fragments)
      {
        fragment.UpdateAlertFragment();
      }
    }
  }
}
