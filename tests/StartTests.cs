/*
 * Runs Program.Main with console output captured, restoring the original writer even if it throws,
 * and checks the printed frame and tick summary.
 */
using System;
using System.IO;
using Example;
using Xunit;

namespace Tests
{
  public class StartTests
  {
    [Fact]
    public void StartRunsFramesAndPrintsTheTicks()
    {
      var output = new StringWriter();
      var console = Console.Out;
      Console.SetOut(output);
      try
      {
        Program.Main();
      }
      finally
      {
        Console.SetOut(console);
      }

      Assert.Contains("Ran 10 frames: 10 ticks.", output.ToString());
    }
  }
}
