/*
 * Collects console methods through a fluent builder, then freezes them into an immutable array
 * that a module definition exposes.
 */
using System.Collections.Generic;
using System.Collections.Immutable;

namespace Timberborn.Debugging
{
  public class ConsoleModuleDefinition
  {
    public class Builder
    {
      private readonly List<ConsoleMethod> _methods = new();

      public Builder AddMethod(ConsoleMethod consoleMethod)
      {
        _methods.Add(consoleMethod);
        return this;
      }

      public ConsoleModuleDefinition Build() => new(_methods);
    }
    
    public ImmutableArray<ConsoleMethod> Methods { get; }
    
    /// <summary>
    /// Copies the builder's list, so methods added after Build do not change this definition.
    /// </summary>
    private ConsoleModuleDefinition(IEnumerable<ConsoleMethod> methods) => Methods = methods.ToImmutableArray();
  }
}
