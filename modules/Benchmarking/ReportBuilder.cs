/*
 * Builds a plain-text report line by line: titles are written as given, entries get a two-space
 * indent, and each add returns the same builder so calls chain.
 */
using System.Text;

namespace Timberborn.Benchmarking
{
  public class ReportBuilder
  {
    private readonly StringBuilder _stringBuilder = new();

    private static readonly string Indentation = "  ";

    public ReportBuilder AddTitle(string text)
    {
      _stringBuilder.AppendLine(text);
      return this;
    }

    public ReportBuilder AddEntry(string text)
    {
      _stringBuilder.AppendLine(Indentation + text);
      return this;
    }

    public override string ToString()
    {
      // Returns all text so far without clearing it, so later adds extend the same report.
      return _stringBuilder.ToString();
    }
  }
}
