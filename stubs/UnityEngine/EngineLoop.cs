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
    private static readonly List<(MonoBehaviour Owner, IEnumerator Routine)> Coroutines =
      new List<(MonoBehaviour, IEnumerator)>();
    private static readonly Dictionary<(Type, string), MethodInfo> Messages =
      new Dictionary<(Type, string), MethodInfo>();

    public static void RunFrame(float deltaTime)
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
      // Here coroutines step after LateUpdate, once per frame whatever they yield. Unity resumes a
      // yield null before LateUpdate and honours waits such as WaitForSeconds.
      foreach (var coroutine in Coroutines.ToArray())
      {
        if (!coroutine.Owner || !coroutine.Owner.gameObject.activeInHierarchy || !Step(coroutine.Routine))
        {
          Coroutines.Remove(coroutine);
        }
      }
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
      Application.Reset();
      PlayerPrefs.Reset();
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

    // Runs to the first yield; a routine not finished then steps once each frame.
    internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
    {
      if (Step(routine))
      {
        Coroutines.Add((owner, routine));
      }
    }

    internal static void Destroy(GameObject gameObject)
    {
      if (gameObject && !gameObject._destroying)
      {
        // The whole tree is torn down at once here, while Unity defers object destruction to the
        // end of the current frame.
        DestroyTree(gameObject);
        gameObject.transform.Attach(null);
      }
    }

    private static void Send(Component target, string message)
    {
      MethodInfo method = FindMessage(target.GetType(), message);
      try
      {
        // A Start that returns an IEnumerator is invoked, but its routine is never stepped; Unity
        // runs such a Start as a coroutine.
        method?.Invoke(target, null);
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
        if (component._awoken)
        {
          Send(component, "OnDestroy");
        }
        component._destroyed = true;
      }
      foreach (Transform child in gameObject.transform.Children.ToArray())
      {
        DestroyTree(child.gameObject);
      }
      gameObject._destroyed = true;
      GameObjects.Remove(gameObject);
    }

    private static bool IsRunning(Component component) =>
      component && component.gameObject.activeInHierarchy && (component is not Behaviour behaviour || behaviour.enabled);

    private static bool Step(IEnumerator routine)
    {
      try
      {
        return routine.MoveNext();
      }
      catch (Exception e)
      {
        Debug.LogException(e);
        return false;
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
