/*
 * Holds a single fog flag, which is on by default.
 */
namespace Timberborn.SkySystem
{
  public class Sun
  {
    public bool Fog { get; set; } = true;
  }
}
