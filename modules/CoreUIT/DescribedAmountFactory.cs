/*
 * Builds a bordered amount display by loading a view template and filling in its Amount, Icon and
 * Description children.
 */
using UnityEngine;
using UnityEngine.UIElements;

namespace Timberborn.CoreUIT
{
  public class DescribedAmountFactory
  {
    private static readonly string BorderedViewName = "Core/DescribedAmountBordered";

    private readonly VisualElementLoader _visualElementLoader;

    public DescribedAmountFactory(VisualElementLoader visualElementLoader) =>
      _visualElementLoader = visualElementLoader;

    public VisualElement CreateBordered(string amount, Sprite icon, string description)
    {
      // Each call creates a fresh tree from UI/Views/Core/DescribedAmountBordered.
      VisualElement visualElement = _visualElementLoader.LoadVisualElement(BorderedViewName);
      // Q finds children by name; if the template element is renamed, Q returns null and the
      // assignment throws.
      visualElement.Q<Label>("Amount").text = amount;
      visualElement.Q<Image>("Icon").sprite = icon;
      visualElement.Q<Label>("Description").text = description;
      return visualElement;
    }
  }
}
