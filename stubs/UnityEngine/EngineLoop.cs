// Stand-in for the engine's player loop: live objects, messages by reflection, frames and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
  public static class EngineLoop
  {
    private static readonly List<GameObject> GameObjects = new List<GameObject>();
    private static readonly List<Coroutine> Coroutines = new List<Coroutine>();
    private static readonly Dictionary<(Type, string), MethodInfo> Messages =
      new Dictionary<(Type, string), MethodInfo>();

    public static void RunFrame(float deltaTime = 0.02f)
    {
      Time.Advance(deltaTime);
      Component[] components = GameObjects.ToArray()
        .Where(gameObject => gameObject.activeInHierarchy)
        .SelectMany(gameObject => gameObject.Components.ToArray())
        .ToArray();
      foreach (Component component in components)
      {
        if (!component._started && component._awoken && IsRunning(component))
        {
          component._started = true;
          Send(component, "Start");
        }
      }
      foreach (Component component in components)
      {
        if (component._started && IsRunning(component))
        {
          Send(component, "Update");
        }
      }
      foreach (Component component in components)
      {
        if (component._started && IsRunning(component))
        {
          Send(component, "LateUpdate");
        }
      }
      foreach (Coroutine coroutine in Coroutines.ToArray())
      {
        if (!coroutine.Owner || !coroutine.Owner.gameObject.activeInHierarchy)
        {
          coroutine.Stop();
        }
        else
        {
          Step(coroutine);
        }
      }
      Coroutines.RemoveAll(coroutine => coroutine.Done);
    }

    public static void Reset()
    {
      foreach (GameObject gameObject in GameObjects.ToArray())
      {
        if (gameObject.transform.parent is null)
        {
          Destroy(gameObject);
        }
      }
      GameObjects.Clear();
      Coroutines.Clear();
      Time.Reset();
      PlayerPrefs.DeleteAll();
      Application.Reset();
    }

    internal static void Register(GameObject gameObject) => GameObjects.Add(gameObject);

    internal static void Awaken(GameObject gameObject)
    {
      if (!gameObject.activeInHierarchy)
      {
        return;
      }
      foreach (Component component in gameObject.Components.ToArray())
      {
        if (!gameObject.activeInHierarchy)
        {
          return;
        }
        if (!component._awoken && component)
        {
          component._awoken = true;
          Send(component, "Awake");
        }
      }
      foreach (Transform child in gameObject.transform.Children.ToArray())
      {
        Awaken(child.gameObject);
      }
    }

    internal static void Start(Coroutine coroutine)
    {
      Step(coroutine);
      if (!coroutine.Done)
      {
        Coroutines.Add(coroutine);
      }
    }

    internal static void Destroy(Object obj)
    {
      if (!obj || obj._destroying)
      {
        return;
      }
      switch (obj)
      {
        case GameObject gameObject:
          DestroyTree(gameObject);
          gameObject.transform.Attach(null);
          break;
        case Transform:
          Debug.LogError("Destroying the transform component is not allowed.");
          break;
        case Component component:
          DestroyComponent(component);
          component._gameObject.Components.Remove(component);
          break;
        default:
          obj._destroyed = true;
          break;
      }
    }

    internal static void Send(object target, string message)
    {
      MethodInfo method = FindMessage(target.GetType(), message);
      if (method == null)
      {
        return;
      }
      try
      {
        if (method.Invoke(target, null) is IEnumerator routine && target is MonoBehaviour behaviour)
        {
          behaviour.StartCoroutine(routine);
        }
      }
      catch (TargetInvocationException e)
      {
        Debug.LogException(e.InnerException);
      }
    }

    private static void DestroyTree(GameObject gameObject)
    {
      gameObject._destroying = true;
      foreach (Component component in gameObject.Components.ToArray())
      {
        DestroyComponent(component);
      }
      foreach (Transform child in gameObject.transform.Children.ToArray())
      {
        DestroyTree(child.gameObject);
      }
      gameObject._destroyed = true;
      GameObjects.Remove(gameObject);
    }

    private static void DestroyComponent(Component component)
    {
      component._destroying = true;
      if (component._awoken)
      {
        Send(component, "OnDestroy");
      }
      component._destroyed = true;
    }

    private static bool IsRunning(Component component) =>
      component && component.gameObject.activeInHierarchy && (component is not Behaviour behaviour || behaviour.enabled);

    private static void Step(Coroutine coroutine)
    {
      try
      {
        coroutine.Step();
      }
      catch (Exception e)
      {
        coroutine.Stop();
        Debug.LogException(e);
      }
    }

    private static MethodInfo FindMessage(Type type, string message)
    {
      if (!Messages.TryGetValue((type, message), out MethodInfo method))
      {
        const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic
                                   | BindingFlags.DeclaredOnly;
        for (Type t = type; t != null && method == null; t = t.BaseType)
        {
          method = t.GetMethod(message, flags, null, Type.EmptyTypes, null);
        }
        Messages[(type, message)] = method;
      }
      return method;
    }
  }
}
