// Stand-in for the engine's TextField; setting value plays a user's typing.
namespace UnityEngine.UIElements
{
  public class TextField : BaseField<string>
  {
    public TextField() => SetValueWithoutNotify("");

    public bool isDelayed { get; set; }
  }
}
