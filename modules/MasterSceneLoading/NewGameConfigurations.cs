/*
 * Default returns a new instance on each call: temperate 6 to 10, drought 2 to 5, multiplier 0.5
 * and 4 cycles.
 */
using Timberborn.Common;

namespace Timberborn.MasterSceneLoading
{
  public static class NewGameConfigurations
  {
    public static NewGameConfiguration Default() =>
      new(new MinMax<int>(6, 10), new MinMax<int>(2, 5), 0.5f, 4);
  }
}
