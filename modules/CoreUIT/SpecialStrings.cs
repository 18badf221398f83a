/*
 * Shared text constants; RowStarter puts a bullet in front of list rows.
 */
namespace Timberborn.CoreUIT
{
  public static class SpecialStrings
  {
    public static readonly string RowStarter = "• ";
  }
}
