// Stand-in for the engine's UI Toolkit Button; Click() plays a user's click.
using System;

namespace UnityEngine.UIElements
{
  public class Button : TextElement
  {
    public event Action clicked;

    public void Click()
    {
      if (enabledInHierarchy)
      {
        clicked?.Invoke();
      }
    }
  }
}
