/*
 * Checks that ReportBuilder puts each title on its own line and each entry under it indented by
 * two spaces, in call order. Windows line endings are turned into "\n" before the comparison.
 */
using Timberborn.Benchmarking;
using Xunit;

namespace Tests
{
  public class BenchmarkingTests
  {
    [Fact]
    public void ReportListsTitlesAndIndentedEntriesInOrder()
    {
      var report = new ReportBuilder().AddTitle("Water").AddEntry("tick: 3 ms").AddTitle("Paths").AddEntry("a").AddEntry("b");

      Assert.Equal("Water\n  tick: 3 ms\nPaths\n  a\n  b\n", report.ToString().Replace("\r\n", "\n"));
    }
  }
}
