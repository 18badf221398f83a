/*
 * Declares a console module that supplies its definition of named console methods.
 */
namespace Timberborn.Debugging
{
  public interface IConsoleModule
  {
    ConsoleModuleDefinition GetDefinition();
  }
}
