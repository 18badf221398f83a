/*
 * Checks that a started scene registers exactly one soil moisture console module and that its
 * definition exposes no methods.
 */
using System.Collections.Generic;
using System.Linq;
using Example;
using Timberborn.Debugging;
using Timberborn.SoilMoistureSystemUI;
using Xunit;

namespace Tests
{
  public class SoilMoistureSystemUITests
  {
    [Fact]
    public void ConsoleHoldsSoilMoistureModuleWithoutMethods()
    {
      var modules = GameScene.Start().Get<IEnumerable<IConsoleModule>>();

      Assert.Empty(Assert.Single(modules.OfType<SoilMoistureSystemUIConsoleModule>()).GetDefinition().Methods);
    }
  }
}
