/*
 * Shows or hides a preview object and tells its selection listeners. Show activates first and then
 * notifies; Hide notifies first and then deactivates. As a result, listeners always run while the
 * object is active.
 */
using Timberborn.Core;
using UnityEngine;

namespace Timberborn.BlockSystem
{
  public class Preview : MonoBehaviour
  {
    public void Show(bool isOnePreviewShown)
    {
      gameObject.SetActive(true);
      foreach (IPreviewSelectionListener listener in GetComponents<IPreviewSelectionListener>())
      {
        listener.OnSelect(isOnePreviewShown);
      }
    }

    public void Hide()
    {
      foreach (IPreviewSelectionListener listener in GetComponents<IPreviewSelectionListener>())
      {
        listener.OnUnselect();
      }
      gameObject.SetActive(false);
    }
  }
}
