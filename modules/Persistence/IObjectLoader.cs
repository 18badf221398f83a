/*
 * Reads typed properties and lists from one saved object. The OrNull variants return null when a
 * key is absent or stored as null.
 */
using System.Collections.Generic;

namespace Timberborn.Persistence
{
  public interface IObjectLoader
  {
    bool Has<T>(PropertyKey<T> key);

    bool Has<T>(ListKey<T> key);

    T Get<T>(PropertyKey<T> key);

    List<T> Get<T>(ListKey<T> key);

    string GetValueOrNull(PropertyKey<string> key);

    T? GetValueOrNullable<T>(PropertyKey<T> key) where T : struct;
  }
}
