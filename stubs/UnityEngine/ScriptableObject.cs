// Stand-in for the engine's ScriptableObject: a data object outside any GameObject.
using System;

namespace UnityEngine
{
  public class ScriptableObject : Object
  {
    public static T CreateInstance<T>() where T : ScriptableObject
    {
      var instance = (T)Activator.CreateInstance(typeof(T), true);
      EngineLoop.Send(instance, "Awake");
      return instance;
    }
  }
}
