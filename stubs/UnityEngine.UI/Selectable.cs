// Stand-in for the engine's uGUI Selectable: whether a control takes input.
namespace UnityEngine.UI
{
  public class Selectable : MonoBehaviour
  {
    private bool _interactable = true;

    public bool interactable
    {
      get => _interactable;
      set => _interactable = value;
    }
  }
}
