// Stand-in for the engine's INotifyValueChanged and its RegisterValueChangedCallback extension.
namespace UnityEngine.UIElements
{
  public interface INotifyValueChanged<T>
  {
    T value { get; set; }

    void SetValueWithoutNotify(T newValue);
  }

  public static class INotifyValueChangedExtensions
  {
    public static bool RegisterValueChangedCallback<T>(this INotifyValueChanged<T> control,
                                                       EventCallback<ChangeEvent<T>> callback)
    {
      if (control is not VisualElement element)
      {
        return false;
      }
      element.RegisterCallback(callback);
      return true;
    }
  }
}
