// Stand-in for the engine's uGUI Selectable: whether a control takes input.
namespace UnityEngine.UI
{
  public class Selectable : MonoBehaviour
  {
    public bool interactable { get; set; } = true;
  }
}
