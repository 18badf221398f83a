/*
 * Converts a custom type to and from a nested saved object, and Deserialize wraps its result in
 * Obsoletable.
 */
namespace Timberborn.Persistence
{
  public interface IObjectSerializer<T>
  {
    void Serialize(T value, IObjectSaver objectSaver);

    Obsoletable<T> Deserialize(IObjectLoader objectLoader);
  }
}
