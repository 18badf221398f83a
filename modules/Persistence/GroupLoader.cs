/*
 * Reads named sections of one JSON object for both singletons and entity components, and wraps
 * each section in an ObjectLoader.
 */
using Newtonsoft.Json.Linq;

namespace Timberborn.Persistence
{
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

    /// <summary>
    /// Casts the named value to a JSON object; call the matching Has method first when a key may be
    /// absent.
    /// </summary>
    private IObjectLoader Get(string name) => new ObjectLoader((JObject) _json[name], _valueSerializer);
  }
}
