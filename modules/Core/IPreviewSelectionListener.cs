/*
 * Callbacks for when previews are selected, which are told whether one preview is shown, and for
 * when they are unselected.
 */
namespace Timberborn.Core
{
  public interface IPreviewSelectionListener
  {
    void OnSelect(bool isOnePreviewShown);

    void OnUnselect();
  }
}
