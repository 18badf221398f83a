using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Timberborn.Persistence
{
  /// <summary>
  /// Reads the named objects that GroupSaver wrote.
  /// </summary>
  public class GroupLoader : ISingletonLoader, IEntityLoader
  {
    private readonly JObject _json;
    private readonly ValueSerializer _valueSerializer;

    internal GroupLoader(JObject json, ValueSerializer valueSerializer)
    {
      _json = json;
      _valueSerializer = valueSerializer;
    }

    public bool HasSingleton(SingletonKey key) => _json.ContainsKey(key.Name);

    public IObjectLoader GetSingleton(SingletonKey key) => Get(key.Name);

    public bool HasComponent(ComponentKey key) => _json.ContainsKey(key.Name);

    public IObjectLoader GetComponent(ComponentKey key) => Get(key.Name);

    private IObjectLoader Get(string name) =>
      _json[name] is JObject json
        ? new ObjectLoader(json, _valueSerializer)
        : throw new KeyNotFoundException($"No saved object {name}");
  }
}
