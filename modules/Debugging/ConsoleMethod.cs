/*
 * Pairs a display name with a parameterless action that runs each time Invoke is called.
 */
using System;

namespace Timberborn.Debugging
{
  public class ConsoleMethod
  {
    private readonly Action _action;

    public string Name { get; }
    
    public ConsoleMethod(string name, Action action)
    {
      Name = name;
      _action = action;
    }

    public void Invoke() => _action.Invoke();
  }
}
