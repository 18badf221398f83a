/*
 * On load, creates a GameObject that carries a UIDocument and keeps the root element that the
 * injected initializer builds for it.
 */
using Timberborn.SingletonSystem;
using UnityEngine;
using UnityEngine.UIElements;

namespace Timberborn.CoreUIT
{
  public class SceneUIInitializer : ILoadableSingleton
  {
    private readonly IContainerInitializer _containerInitializer;

    /// <summary>
    /// Stays null until Load has run.
    /// </summary>
    public VisualElement Container { get; private set; }

    public SceneUIInitializer(IContainerInitializer containerInitializer) =>
      _containerInitializer = containerInitializer;

    public void Load()
    {
      UIDocument uiDocument = new GameObject(nameof(UIDocument)).AddComponent<UIDocument>();
      Container = _containerInitializer.InitializeContainer(uiDocument);
    }
  }
}
