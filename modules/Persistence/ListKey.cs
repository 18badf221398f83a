/*
 * Typed name of a list entry; T fixes the element type at compile time.
 */
namespace Timberborn.Persistence
{
  public class ListKey<T>
  {
    public string Name { get; }

    public ListKey(string name)
    {
      Name = name;
    }
  }
}
