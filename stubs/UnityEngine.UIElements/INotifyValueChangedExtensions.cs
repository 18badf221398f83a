// Stand-in for the engine's RegisterValueChangedCallback extension.
using System;

namespace UnityEngine.UIElements
{
  /// <summary>
  /// Registers a value-change callback on a field; this stub extends only BaseField and returns
  /// nothing, unlike Unity, whose version extends INotifyValueChanged and returns a bool.
  /// </summary>
  public static class INotifyValueChangedExtensions
  {
    public static void RegisterValueChangedCallback<T>(this BaseField<T> control, Action<ChangeEvent<T>> callback) =>
      control.RegisterCallback(callback);
  }
}
