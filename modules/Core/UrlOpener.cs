/*
 * Opens the bug-info and privacy-policy URLs, which it reads from trimmed Resources text assets
 * under Settings when it is constructed.
 */
using UnityEngine;

namespace Timberborn.Core
{
  public class UrlOpener
  {
    private readonly string _privacyPolicyUrl = LoadSetting("PrivacyPolicyUrl");

    public string BugInfoUrl { get; } = LoadSetting("BugInfoUrl");

    public void OpenBugInfo() => Application.OpenURL(BugInfoUrl);

    public void OpenPrivacyPolicy() => Application.OpenURL(_privacyPolicyUrl);

    /// <summary>
    /// If an asset is missing, Resources.Load returns null, so construction throws.
    /// </summary>
    private static string LoadSetting(string name) => Resources.Load<TextAsset>("Settings/" + name).text.Trim();
  }
}
