/*
 * Names the saved section that holds one component's data.
 */
namespace Timberborn.Persistence
{
  public class ComponentKey
  {
    public string Name { get; }

    public ComponentKey(string name)
    {
      Name = name;
    }
  }
}
