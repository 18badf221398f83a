/*
 * Name that identifies a singleton's saved object.
 */
namespace Timberborn.Persistence
{
  public class SingletonKey
  {
    public string Name { get; }

    public SingletonKey(string name)
    {
      Name = name;
    }
  }
}
