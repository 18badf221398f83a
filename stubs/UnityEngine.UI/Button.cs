// Stand-in for the engine's uGUI Button; a click is played as onClick.Invoke().
using UnityEngine.Events;

namespace UnityEngine.UI
{
  public class Button : Selectable
  {
    public UnityEvent onClick { get; } = new UnityEvent();
  }
}
