// Stand-in for the engine's object copying behind Object.Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
  internal static class ObjectCloner
  {
    public static GameObject Clone(GameObject original, Transform parent, Vector3? position, Quaternion rotation)
    {
      var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
      var pairs = new List<(Component, Component)>();
      GameObject copy = CopyTree(original, map, pairs);
      foreach ((Component from, Component to) in pairs)
      {
        CopyFields(from, to, map);
      }
      copy.name = original.name + "(Clone)";
      copy.transform.Attach(parent);
      if (position.HasValue)
      {
        copy.transform.SetPositionAndRotation(position.Value, rotation);
      }
      EngineLoop.Awaken(copy);
      return copy;
    }

    private static GameObject CopyTree(GameObject source, Dictionary<object, object> map,
                                       List<(Component, Component)> pairs)
    {
      var copy = new GameObject(source.name);
      copy._activeSelf = source.activeSelf;
      map[source] = copy;
      map[source.transform] = copy.transform;
      copy.transform.localPosition = source.transform.localPosition;
      copy.transform.rotation = source.transform.rotation;
      copy.transform.localScale = source.transform.localScale;
      foreach (Component component in source.Components)
      {
        if (component is Transform)
        {
          continue;
        }
        var componentCopy = (Component)Activator.CreateInstance(component.GetType(), true);
        copy.Attach(componentCopy);
        map[component] = componentCopy;
        pairs.Add((component, componentCopy));
      }
      foreach (Transform child in source.transform.Children)
      {
        CopyTree(child.gameObject, map, pairs).transform.Attach(copy.transform);
      }
      return copy;
    }

    // Like the engine's serializer: readonly, [NonSerialized] and delegate fields keep what the constructor gave.
    private static void CopyFields(Component from, Component to, Dictionary<object, object> map)
    {
      const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic
                                 | BindingFlags.DeclaredOnly;
      for (Type type = from.GetType(); type != typeof(Component); type = type.BaseType)
      {
        foreach (FieldInfo field in type.GetFields(flags))
        {
          // Copies every other instance field, private ones included, while Unity copies only
          // public or [SerializeField] fields. Skipped fields keep their constructor values.
          if (field.IsInitOnly || field.IsDefined(typeof(NonSerializedAttribute), false)
              || typeof(Delegate).IsAssignableFrom(field.FieldType))
          {
            continue;
          }
          field.SetValue(to, Remap(field.GetValue(from), map));
        }
      }
    }

    private static object Remap(object value, Dictionary<object, object> map)
    {
      switch (value)
      {
        case Object obj:
          return map.TryGetValue(obj, out object copy) ? copy : obj;
        case Array array when array.Rank == 1:
          var arrayCopy = (Array)array.Clone();
          if (!array.GetType().GetElementType().IsValueType)
          {
            for (int i = 0; i < array.Length; i++)
            {
              arrayCopy.SetValue(Remap(array.GetValue(i), map), i);
            }
          }
          return arrayCopy;
        case IList list when value.GetType().IsGenericType
                             && value.GetType().GetGenericTypeDefinition() == typeof(List<>):
          var listCopy = (IList)Activator.CreateInstance(value.GetType());
          foreach (object item in list)
          {
            listCopy.Add(Remap(item, map));
          }
          return listCopy;
        // Other reference values, such as dictionaries, plain class instances and multidimensional
        // arrays, are shared with the original here. Unity deep-copies serializable classes and
        // leaves unserializable fields at their constructor values.
        default:
          return value;
      }
    }
  }
}
