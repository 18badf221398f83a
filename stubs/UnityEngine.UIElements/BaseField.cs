// Stand-in for the engine's BaseField: a control whose value change raises ChangeEvent.
using System.Collections.Generic;

namespace UnityEngine.UIElements
{
  public abstract class BaseField<TValueType> : VisualElement
  {
    private TValueType _value;

    public TValueType value
    {
      get => _value;
      set
      {
        if (EqualityComparer<TValueType>.Default.Equals(_value, value))
        {
          return;
        }
        TValueType previous = _value;
        _value = value;
        // Sent always in this stub; Unity sends it only when the field is attached to a panel.
        SendEvent(new ChangeEvent<TValueType>(previous, value));
      }
    }

    public void SetValueWithoutNotify(TValueType newValue) => _value = newValue;
  }
}
