/*
 * Loads UXML view assets from Resources under UI/Views. LoadVisualElement creates a new tree on
 * each call, and a missing asset gives null, which then throws.
 */
using UnityEngine;
using UnityEngine.UIElements;

namespace Timberborn.CoreUIT
{
  public class VisualElementLoader
  {
    private static readonly string ViewsDirectory = "UI/Views/";

    public VisualElement LoadVisualElement(string elementName) => LoadVisualTreeAsset(elementName).Instantiate();

    public VisualTreeAsset LoadVisualTreeAsset(string elementName) =>
      Resources.Load<VisualTreeAsset>(ViewsDirectory + elementName);
  }
}
