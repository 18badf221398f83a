// Stand-in for the engine's UIDocument: setting visualTreeAsset builds rootVisualElement from it.
namespace UnityEngine.UIElements
{
  public sealed class UIDocument : MonoBehaviour
  {
    private VisualTreeAsset _visualTreeAsset;

    public VisualElement rootVisualElement { get; } = new VisualElement();

    public VisualTreeAsset visualTreeAsset
    {
      get => _visualTreeAsset;
      set
      {
        _visualTreeAsset = value;
        rootVisualElement.Clear();
        value.CloneTree(rootVisualElement);
      }
    }
  }
}
