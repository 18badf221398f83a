/*
 * Checks error reporting. It covers the buttons that open the bug page and the reports folder, and
 * how the exception shower reacts to the first uncaught exception in and out of dev mode. It also
 * covers how the standalone exception panel sends the newest report, handles its privacy toggle
 * and exits. Thrower raises an exception from Update every frame to drive these paths. NewPanel
 * builds a panel by filling each public field with a fresh control of that field's type before the
 * panel's object becomes active.
 */
using System;
using System.IO;
using Example;
using Timberborn.Core;
using Timberborn.Debugging;
using Timberborn.ErrorReporting;
using Timberborn.ErrorReportingUI;
using Timberborn.SceneLoading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
  public class ErrorReportingUITests
  {
    [Fact]
    public void ButtonsShowAndOpenTheirAddresses()
    {
      var scene = GameScene.Start();
      var bug = NewButton<BugWebsiteButton>();
      var folder = NewButton<ErrorReportFolderButton>();
      scene.RunFrames(1);
      bug.onClick.Invoke();
      folder.onClick.Invoke();
      // A new UrlOpener supplies the expected bug page address.
      var bugUrl = new UrlOpener().BugInfoUrl;
      Assert.Equal(bugUrl, bug.GetComponent<Text>().text);
      Assert.Equal(ErrorReporter.ErrorReportsFolder, folder.GetComponent<Text>().text);
      // The folder is opened as a file URI built from its path, not as the raw path.
      Assert.Equal(new[] { bugUrl, new Uri(ErrorReporter.ErrorReportsFolder).AbsoluteUri }, Application.OpenedUrls);
    }

    [Theory]
    [InlineData(true, 1, null)]
    [InlineData(false, 0, "ErrorScene")]
    public void SceneShowerReactsToFirstExceptionOnly(bool devMode, int panels, string scene)
    {
      var gameScene = GameScene.Start();
      if (devMode)
      {
        gameScene.Get<DevModeManager>().Enable();
      }
      var shower = gameScene.ExceptionInfoShower;
      new GameObject().AddComponent<Thrower>();
      // Thrower throws on both frames, yet only one panel or request results.
      gameScene.RunFrames(2);
      Assert.Equal(panels, shower.transform.childCount);
      Assert.Equal(scene, gameScene.Get<SceneLoader>().RequestedScene);
    }

    [Fact]
    public void ShowerStopsListeningAfterDestroy()
    {
      var scene = GameScene.Start();
      // Once destroyed, the shower no longer reacts, so no scene is requested.
      UnityEngine.Object.Destroy(scene.ExceptionInfoShower.gameObject);
      new GameObject().AddComponent<Thrower>();
      scene.RunFrames(1);
      Assert.Null(scene.Get<SceneLoader>().RequestedScene);
    }

    [Theory]
    [InlineData(true, true, "Report sent")]
    [InlineData(false, true, "Sending failed")]
    [InlineData(true, false, "Sending failed")]
    public void PanelSendsNewestReport(bool accepts, bool reachable, string result)
    {
      using var server = new ReportServer.ReportServer(accepts);
      if (!reachable)
      {
        // Disposing the server before it is used makes it unreachable.
        server.Dispose();
      }
      // Set before the scene starts, so every send goes to this server.
      ErrorReportSender.ReportServerUrl = server.Url;
      var scene = GameScene.Start();
      // A fresh GUID name makes this exception's report recognisable in the server's inbox.
      var thrower = new GameObject(Guid.NewGuid().ToString()).AddComponent<Thrower>();
      scene.RunFrames(1);
      var panel = NewPanel();
      panel.PrivacyPolicyToggle.isOn = true;
      panel.SendReportButton.onClick.Invoke();
      // While sending, neither the button nor the toggle can be used, and the result only appears
      // after the next frame.
      Assert.False(panel.SendReportButton.interactable || panel.PrivacyPolicyToggle.interactable);
      Assert.Equal("Sending...", panel.SendReportButtonText.text);
      scene.RunFrames(1);
      var sent = accepts && reachable;
      Assert.Equal(result, panel.SendReportButtonText.text);
      // After a failure both controls work again; after success they do not both come back.
      Assert.Equal(!sent, panel.SendReportButton.interactable && panel.PrivacyPolicyToggle.interactable);
      // Only a successful send leaves a report, and that report must contain this Thrower's name.
      Assert.Equal(sent, server.Reports.TryPeek(out var report) && report.Contains(thrower.name));
    }

    [Fact]
    public void StandInRefusesAnEmptyReport()
    {
      using var server = new ReportServer.ReportServer(true);
      ErrorReportSender.ReportServerUrl = server.Url;
      // Creates the reports folder if it is missing and writes an empty report file into it.
      var report = Path.Combine(Directory.CreateDirectory(ErrorReporter.ErrorReportsFolder).FullName, "empty.txt");
      File.WriteAllText(report, "");
      var sent = ErrorReportSender.SendErrorReport();
      // Deleted before the asserts, so a failing assert does not leave the file behind.
      File.Delete(report);
      Assert.False(sent);
      Assert.Empty(server.Reports);
    }

    [Fact]
    public void PanelTextsPrivacyToggleLinkAndExitWork()
    {
      GameScene.Start();
      var panel = NewPanel();
      Assert.Equal(("Error", "Exit game"), (panel.Title.text, panel.ExitButtonText.text));
      panel.PrivacyPolicyToggle.isOn = true;
      // The send button follows the privacy toggle.
      Assert.True(panel.SendReportButton.interactable);
      panel.PrivacyPolicyToggle.isOn = false;
      Assert.False(panel.SendReportButton.interactable);
      panel.PrivacyPolicyLinkButton.onClick.Invoke();
      panel.ExitButton.onClick.Invoke();
      // Only the privacy link opened a URL; the expected address is read from the resource and
      // trimmed.
      Assert.Equal(Resources.Load<TextAsset>("Settings/PrivacyPolicyUrl").text.Trim(), Assert.Single(Application.OpenedUrls));
      Assert.True(Application.QuitRequested);
    }

    private static Button NewButton<T>() where T : Component
    {
      // Adds a Text and the component under test, then the Button that is returned.
      var gameObject = new GameObject();
      gameObject.AddComponent<Text>();
      gameObject.AddComponent<T>();
      return gameObject.AddComponent<Button>();
    }

    private static StandaloneExceptionPanel NewPanel()
    {
      var gameObject = new GameObject();
      // Inactive while wiring, so the panel's Awake and OnEnable run only after every field is
      // filled.
      gameObject.SetActive(false);
      var panel = gameObject.AddComponent<StandaloneExceptionPanel>();
      foreach (var field in typeof(StandaloneExceptionPanel).GetFields())
      {
        // Each control gets its own child object named after its field.
        var control = new GameObject(field.Name).AddComponent(field.FieldType);
        control.transform.SetParent(gameObject.transform);
        field.SetValue(panel, control);
      }
      // Set before activation, so the panel starts with sending disabled.
      panel.SendReportButton.interactable = false;
      gameObject.SetActive(true);
      return panel;
    }

    private class Thrower : MonoBehaviour
    {
      /// <summary>
      /// Throws every frame, carrying the object's name as the message.
      /// </summary>
      private void Update() => throw new InvalidOperationException(name);
    }
  }
}
