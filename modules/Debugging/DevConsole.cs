/*
 * Collects the console methods of every injected console module once, at construction, and runs
 * them by name.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;

namespace Timberborn.Debugging
{
  public class DevConsole
  {
    private readonly ImmutableArray<ConsoleMethod> _methods;

    public DevConsole(IEnumerable<IConsoleModule> consoleModules) =>
      _methods = consoleModules.SelectMany(consoleModule => consoleModule.GetDefinition().Methods).ToImmutableArray();

    public IEnumerable<string> MethodNames => _methods.Select(method => method.Name);

    public void Invoke(string methodName)
    {
      // Names must match exactly; when names are duplicated, the method from the earliest module
      // wins, and an unknown name throws ArgumentException.
      ConsoleMethod method = _methods.FirstOrDefault(candidate => candidate.Name == methodName)
                             ?? throw new ArgumentException($"No console method named {methodName}");
      method.Invoke();
    }
  }
}
