/*
 * Shows the error reports folder path on a child label and, when the child button is clicked,
 * opens that same folder through ExplorerOpener.
 */
using UnityEngine;
using UnityEngine.UI;
using ExplorerOpener = Timberborn.Common.ExplorerOpener;
using ErrorReporter = Timberborn.ErrorReporting.ErrorReporter;

namespace Timberborn.ErrorReportingUI {
    public class ErrorReportFolderButton : MonoBehaviour {
        private void Start() {
            GetComponentInChildren<Text>().text = ErrorReporter.ErrorReportsFolder;
            GetComponentInChildren<Button>().onClick.AddListener(OnClick);
        }

        private void OnClick() {
            // A new ExplorerOpener is created on each click instead of being kept in a field.
            new ExplorerOpener().OpenDirectory(ErrorReporter.ErrorReportsFolder);
        }
    }
}
