/*
 * Loads the title screen layout into a UIDocument and returns its TitleScreenContent element as
 * the main menu container.
 */
using Timberborn.CoreUIT;
using UnityEngine.UIElements;

namespace Timberborn.MainMenuScene
{
  public class MainMenuContainerInitializer : IContainerInitializer
  {
    private static readonly string TitleScreenKey = "MainMenu/TitleScreen";

    private readonly VisualElementLoader _visualElementLoader;

    public MainMenuContainerInitializer(VisualElementLoader visualElementLoader) =>
      _visualElementLoader = visualElementLoader;

    public VisualElement InitializeContainer(UIDocument uiDocument)
    {
      VisualTreeAsset visualTreeAsset = _visualElementLoader.LoadVisualTreeAsset(TitleScreenKey);
      uiDocument.visualTreeAsset = visualTreeAsset;
      // This query only works after the asset is assigned above, because it searches the tree
      // built from that asset; Q returns null if no element has that name.
      return uiDocument.rootVisualElement.Q<VisualElement>("TitleScreenContent");
    }
  }
}
