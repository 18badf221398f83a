/*
 * Registers a debug console command that flips the Sun's fog flag each time it is run.
 */
using Timberborn.Debugging;

namespace Timberborn.SkySystem
{
  public class SkySystemConsoleModule : IConsoleModule
  {
    private readonly Sun _sun;

    public SkySystemConsoleModule(Sun sun) => this._sun = sun;

    public ConsoleModuleDefinition GetDefinition()
    {
      return new ConsoleModuleDefinition.Builder().AddMethod(new ConsoleMethod("Sky: Toggle fog", this.ToggleFog)).Build();
    }

    /// <summary>
    /// Inverts the current value, so running the command twice restores the original fog state.
    /// </summary>
    private void ToggleFog() => this._sun.Fog = !this._sun.Fog;
  }
}
