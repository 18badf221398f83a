/*
 * Writes typed properties and whole lists into one saved object by key.
 */
using System.Collections.Generic;

namespace Timberborn.Persistence
{
  public interface IObjectSaver
  {
    void Set<T>(PropertyKey<T> key, T value);

    void Set<T>(ListKey<T> key, IEnumerable<T> values);
  }
}
