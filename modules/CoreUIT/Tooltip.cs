/*
 * Sets an element's tooltip to the localized text of a key, translated once at the time it is
 * registered.
 */
using Timberborn.Localization;
using UnityEngine.UIElements;

namespace Timberborn.CoreUIT
{
  public class Tooltip
  {
    private readonly ILoc _loc;

    public Tooltip(ILoc loc) => _loc = loc;

    public void RegisterLocalizableTooltip(VisualElement visualElement, string locKey) =>
      visualElement.tooltip = _loc.T(locKey);
  }
}
