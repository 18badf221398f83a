/*
 * Dispatches events by exact runtime type to listener methods found by reflection. Register
 * collects each public instance method marked with OnEventAttribute and files it under the type of
 * its first parameter. Post invokes every method filed under the event's own type, in registration
 * order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Timberborn.SingletonSystem
{
  public class EventBus
  {
    private readonly Dictionary<Type, List<(object Listener, MethodInfo Method)>> _handlers = new();

    public void Register(object listener)
    {
      var methods = listener.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
          .Where(method => method.GetCustomAttribute<OnEventAttribute>() != null);
      foreach (var method in methods)
      {
        // A marked method must take at least one parameter, and its first parameter's type becomes
        // the event type.
        var eventType = method.GetParameters()[0].ParameterType;
        if (!_handlers.TryGetValue(eventType, out var handlers))
        {
          handlers = new List<(object, MethodInfo)>();
          _handlers[eventType] = handlers;
        }
        // Registering the same listener twice adds its methods twice, so each event reaches that
        // listener twice.
        handlers.Add((listener, method));
      }
    }

    public void Post(object eventObject)
    {
      // Only the exact type matches, so handlers filed under a base class or interface do not
      // receive derived events.
      if (_handlers.TryGetValue(eventObject.GetType(), out var handlers))
      {
        // Iterates a copy, so handlers may register listeners during a post without breaking the
        // loop. Newly added handlers first run on the next post.
        foreach (var (listener, method) in handlers.ToList())
        {
          try
          {
            method.Invoke(listener, new[] { eventObject });
          }
          catch (TargetInvocationException exception)
          {
            // Rethrows the handler's own exception with its original stack trace, which also skips
            // the remaining handlers for this event.
            System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(exception.InnerException).Throw();
          }
        }
      }
    }
  }
}
