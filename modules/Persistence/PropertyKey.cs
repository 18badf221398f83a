/*
 * Typed name of a single saved value; T ties the stored value's type to the key.
 */
namespace Timberborn.Persistence
{
  public class PropertyKey<T>
  {
    public string Name { get; }

    public PropertyKey(string name)
    {
      Name = name;
    }
  }
}
