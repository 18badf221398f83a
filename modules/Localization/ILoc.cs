/*
 * Looks up localized text by key, optionally with one parameter.
 */
namespace Timberborn.Localization
{
  public interface ILoc
  {
    string T(string key);

    string T<T1>(string key, T1 param1);
  }
}
