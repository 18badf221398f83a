/*
 * Hands out savers for named child objects of one JSON object. Singleton keys and component keys
 * both map to a child by name, and ObjectSaver fills that child through the shared
 * ValueSerializer.
 */
using Newtonsoft.Json.Linq;

namespace Timberborn.Persistence
{
  internal class GroupSaver : ISingletonSaver, IEntitySaver
  {
    private readonly JObject _json;
    private readonly ValueSerializer _valueSerializer;

    public GroupSaver(JObject json, ValueSerializer valueSerializer)
    {
      _json = json;
      _valueSerializer = valueSerializer;
    }

    public IObjectSaver GetSingleton(SingletonKey key) => Get(key.Name);

    public IObjectSaver GetComponent(ComponentKey key) => Get(key.Name);

    private IObjectSaver Get(string name)
    {
      // A missing entry, or one holding a non-object value, is replaced by a fresh empty object.
      // An existing object is reused, so repeated calls with one name write into the same child.
      if (_json[name] is not JObject json)
      {
        _json[name] = json = new JObject();
      }
      return new ObjectSaver(json, _valueSerializer);
    }
  }
}
