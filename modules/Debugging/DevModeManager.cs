/*
 * Dev-mode flag that starts false and stays true once Enable is called.
 */
namespace Timberborn.Debugging
{
  public class DevModeManager
  {
    public bool Enabled { get; private set; }

    public void Enable() => Enabled = true;
  }
}
