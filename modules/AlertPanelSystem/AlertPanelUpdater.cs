/*
 * Unity component that refreshes all alert fragments on each Update; AlertPanel must be injected
 * before the first frame.
 */
using Bindito.Core;
using UnityEngine;

namespace Timberborn.AlertPanelSystem
{
  public class AlertPanelUpdater : MonoBehaviour
  {
    private AlertPanel _alertPanel;

    [Inject]
    public void InjectDependencies(AlertPanel alertPanel)
    {
      _alertPanel = alertPanel;
    }

    private void Update()
    {
      _alertPanel.UpdateFragments();
    }
  }
}
