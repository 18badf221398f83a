// Stand-in for the engine's UI Toolkit Toggle; setting value plays a user's click.
namespace UnityEngine.UIElements
{
  public class Toggle : BaseField<bool>
  {
  }
}
