/*
 * Stores enum values by name, so Cw0 round-trips as Cw0; parsing is case-sensitive.
 */
using System;

namespace Timberborn.Persistence
{
  public class EnumObjectSerializer<T>
  {
    public string Serialize(T value) => value.ToString();

    public T Deserialize(string value) => (T) Enum.Parse(typeof(T), value);
  }
}
