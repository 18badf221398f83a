/*
 * Joins an amount and a name with a space, so 5 and Logs give "5 Logs".
 */
namespace Timberborn.CoreUIT
{
  public class ResourceAmountFormatter
  {
    public string Format(string resourceName, int amount) => $"{amount} {resourceName}";
  }
}
