/*
 * Converts values to and from JSON tokens. Null maps to JSON null, and types with a registered
 * IObjectSerializer become nested objects. Enums go through EnumObjectSerializer, and everything
 * else uses Json.NET's own conversion. Serializer lookups are cached per type, and nested savers
 * and loaders receive this same instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bindito.Core;
using Newtonsoft.Json.Linq;

namespace Timberborn.Persistence
{
  public class ValueSerializer
  {
    private readonly IContainer _container;
    /// <summary>
    /// Caches one container lookup per serializer type, including a null result, so a type without
    /// a serializer is looked up only once.
    /// </summary>
    private readonly Dictionary<Type, object> _serializers = new();

    public ValueSerializer(IContainer container)
    {
      _container = container;
    }

    public JToken Serialize<T>(T value)
    {
      if (value == null)
      {
        return JValue.CreateNull();
      }
      if (GetSerializer<IObjectSerializer<T>>() is { } objectSerializer)
      {
        var json = new JObject();
        // Passing this instance lets the object serializer store nested custom values under the
        // same rules.
        objectSerializer.Serialize(value, new ObjectSaver(json, this));
        return json;
      }
      return typeof(T).IsEnum ? GetEnumSerializer<T>().Serialize(value) : JToken.FromObject(value);
    }

    public T Deserialize<T>(JToken token)
    {
      // A JSON null becomes default(T): null for reference types and zero values for structs.
      if (token.Type == JTokenType.Null)
      {
        return default;
      }
      if (GetSerializer<IObjectSerializer<T>>() is { } objectSerializer)
      {
        // The token must be a JSON object here, which matches what Serialize writes for this type.
        return objectSerializer.Deserialize(new ObjectLoader((JObject) token, this)).Value;
      }
      return typeof(T).IsEnum ? GetEnumSerializer<T>().Deserialize((string) token) : token.ToObject<T>();
    }

    private EnumObjectSerializer<T> GetEnumSerializer<T>() => GetSerializer<EnumObjectSerializer<T>>();

    private TSerializer GetSerializer<TSerializer>() where TSerializer : class
    {
      if (!_serializers.TryGetValue(typeof(TSerializer), out var serializer))
      {
        // FirstOrDefault takes the first registered singleton, or null when none is bound.
        serializer = _container.GetSingletons<TSerializer>().FirstOrDefault();
        _serializers.Add(typeof(TSerializer), serializer);
      }
      return (TSerializer) serializer;
    }
  }
}
