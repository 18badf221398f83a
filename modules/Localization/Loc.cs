using System.Collections.Generic;

namespace Timberborn.Localization
{
  public class Loc : ILoc
  {
    private IDictionary<string, string> _localization;

    public void Initialize(IDictionary<string, string> localization) => _localization = localization;

    // A missing key shows as itself, so the gap is visible in the UI.
    public string T(string key) => _localization.TryGetValue(key, out string text) ? text : key;

    public string T<T1>(string key, T1 param1) => string.Format(T(key), param1);
  }
}
