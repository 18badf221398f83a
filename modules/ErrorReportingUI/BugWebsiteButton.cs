/*
 * Shows the bug info URL from UrlOpener on a child label and opens that URL when the child button
 * is clicked.
 */
using UnityEngine;
using UnityEngine.UI;
using UrlOpener = Timberborn.Core.UrlOpener;

namespace Timberborn.ErrorReportingUI {
    public class BugWebsiteButton : MonoBehaviour {
        private readonly UrlOpener _urlOpener = new UrlOpener();

        private void Start() {
            // GetComponentInChildren also searches this object, so the first Text and Button found
            // here or below are used.
            GetComponentInChildren<Text>().text = _urlOpener.BugInfoUrl;
            GetComponentInChildren<Button>().onClick.AddListener(OnClick);
        }

        private void OnClick() {
            _urlOpener.OpenBugInfo();
        }
    }
}
