/*
 * Marks the public instance methods that EventBus.Register subscribes, keyed by their first
 * parameter type.
 */
using System;

namespace Timberborn.SingletonSystem
{
  [AttributeUsage(AttributeTargets.Method)]
  public class OnEventAttribute : Attribute
  {
  }
}
