// Stand-in for the engine's uGUI Text.
namespace UnityEngine.UI
{
  public class Text : MonoBehaviour
  {
    public string text { get; set; } = "";
  }
}
