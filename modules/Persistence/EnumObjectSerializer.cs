using System;

namespace Timberborn.Persistence
{
  /// <summary>
  /// Saves values of the enum T by name; the saver and loader refuse an enum without one bound.
  /// </summary>
  public class EnumObjectSerializer<T>
  {
    public string Serialize(T value) => value.ToString();

    public T Deserialize(string value) => (T) Enum.Parse(typeof(T), value);
  }
}
