/*
 * Writes values into one JSON object by key name, serializing each through ValueSerializer.
 * Setting an existing key overwrites it.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Timberborn.Persistence
{
  internal class ObjectSaver : IObjectSaver
  {
    private readonly JObject _json;
    private readonly ValueSerializer _valueSerializer;

    public ObjectSaver(JObject json, ValueSerializer valueSerializer)
    {
      _json = json;
      _valueSerializer = valueSerializer;
    }

    public void Set<T>(PropertyKey<T> key, T value) => _json[key.Name] = _valueSerializer.Serialize(value);

    /// <summary>
    /// The sequence is enumerated once here and stored as a new array, which replaces any earlier
    /// list under the name.
    /// </summary>
    public void Set<T>(ListKey<T> key, IEnumerable<T> values) =>
      _json[key.Name] = new JArray(values.Select(value => _valueSerializer.Serialize(value)));
  }
}
