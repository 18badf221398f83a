/*
 * Supplies a panel element and handles confirm and cancel actions on it.
 */
using UnityEngine.UIElements;

namespace Timberborn.CoreUIT
{
  public interface IPanelController
  {
    VisualElement GetPanel();

    bool OnUIConfirmed();

    void OnUICancelled();
  }
}
