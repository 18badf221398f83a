/*
 * Returns the first component of type T that is enabled; components that are not Behaviours always
 * count, and with no match the result is default.
 */
using System.Linq;
using UnityEngine;

namespace Timberborn.Common
{
  public static class ComponentExtensions
  {
    public static T GetEnabledComponent<T>(this Component component) => component.gameObject.GetEnabledComponent<T>();

    public static T GetEnabledComponent<T>(this GameObject gameObject) =>
      gameObject.GetComponents<T>().FirstOrDefault(component => component is not Behaviour behaviour || behaviour.enabled);
  }
}
