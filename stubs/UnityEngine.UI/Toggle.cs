// Stand-in for the engine's uGUI Toggle: setting isOn raises onValueChanged when it changes.
using UnityEngine.Events;

namespace UnityEngine.UI
{
  public class Toggle : Selectable
  {
    private bool _isOn;

    public UnityEvent<bool> onValueChanged { get; } = new UnityEvent<bool>();

    public bool isOn
    {
      get => _isOn;
      set
      {
        if (_isOn != value)
        {
          _isOn = value;
          onValueChanged.Invoke(value);
        }
      }
    }
  }
}
