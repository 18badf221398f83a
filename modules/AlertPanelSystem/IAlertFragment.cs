/*
 * AlertPanel calls InitializeAlertFragment once in Load, then UpdateAlertFragment every frame.
 */
using UnityEngine.UIElements;

namespace Timberborn.AlertPanelSystem
{
  public interface IAlertFragment
  {
    VisualElement InitializeAlertFragment();

    void UpdateAlertFragment();
  }
}
