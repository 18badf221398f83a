/*
 * Reads values out of one JSON object by key name and hands each token to ValueSerializer for
 * conversion to T. Has treats a key stored as JSON null the same as an absent key, and the OrNull
 * getters build on that check.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Timberborn.Persistence
{
  internal class ObjectLoader : IObjectLoader
  {
    private readonly JObject _json;
    private readonly ValueSerializer _valueSerializer;

    public ObjectLoader(JObject json, ValueSerializer valueSerializer)
    {
      _json = json;
      _valueSerializer = valueSerializer;
    }

    public bool Has<T>(PropertyKey<T> key) => Has(key.Name);

    public bool Has<T>(ListKey<T> key) => Has(key.Name);

    public T Get<T>(PropertyKey<T> key) => _valueSerializer.Deserialize<T>(GetToken(key.Name));

    /// <summary>
    /// The entry must exist and be a JSON array. Each element is deserialized separately into a new
    /// list.
    /// </summary>
    public List<T> Get<T>(ListKey<T> key) =>
      ((JArray) GetToken(key.Name)).Select(token => _valueSerializer.Deserialize<T>(token)).ToList();

    public string GetValueOrNull(PropertyKey<string> key) => Has(key) ? Get(key) : null;

    public T? GetValueOrNullable<T>(PropertyKey<T> key) where T : struct => Has(key) ? Get(key) : null;

    private bool Has(string name) => _json.TryGetValue(name, out var token) && token.Type != JTokenType.Null;

    /// <summary>
    /// Yields null for a missing name, so the Get methods require the key to be present.
    /// </summary>
    private JToken GetToken(string name) => _json[name];
  }
}
