// Stand-in for the engine's UI events used by the code: ChangeEvent and ClickEvent.
namespace UnityEngine.UIElements
{
  public delegate void EventCallback<in TEventType>(TEventType evt);

  public class ChangeEvent<T>
  {
    public T previousValue { get; private set; }

    public T newValue { get; private set; }

    public static ChangeEvent<T> GetPooled(T previousValue, T newValue) =>
      new ChangeEvent<T> { previousValue = previousValue, newValue = newValue };
  }

  public class ClickEvent
  {
  }
}
