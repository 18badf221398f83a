/*
 * Returns the builder's text minus one trailing Environment.NewLine; other line breaks, and a
 * second trailing newline, are kept.
 */
using System;
using System.Text;

namespace Timberborn.Common
{
  public static class StringBuilderExtensions
  {
    public static string ToStringWithoutNewLineEnd(this StringBuilder stringBuilder)
    {
      var text = stringBuilder.ToString();
      return text.EndsWith(Environment.NewLine) ? text[..^Environment.NewLine.Length] : text;
    }
  }
}
