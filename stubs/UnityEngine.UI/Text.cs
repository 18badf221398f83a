// Stand-in for the engine's uGUI Text.
namespace UnityEngine.UI
{
  public class Text : MonoBehaviour
  {
    private string _text = "";

    public virtual string text
    {
      get => _text;
      set => _text = value;
    }
  }
}
