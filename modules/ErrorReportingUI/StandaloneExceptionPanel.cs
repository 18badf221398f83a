/*
 * Drives a standalone exception panel that localizes its own texts and lets the player send an
 * error report or quit. Awake loads the language saved in PlayerPrefs, wires the button and toggle
 * listeners, and fills every label. Sending disables the send button and privacy toggle, shows a
 * sending message, and runs the send in a coroutine; on failure both controls are enabled again so
 * the player can retry. The send button's interactable state follows the privacy policy toggle.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UrlOpener = Timberborn.Core.UrlOpener;
using Loc = Timberborn.Localization.Loc;
using LocalizationRepository = Timberborn.Localization.LocalizationRepository;
using LocalizationCodes = Timberborn.Localization.LocalizationCodes;
using GameQuitter = Timberborn.Core.GameQuitter;
using LanguageSettings = Timberborn.Language.LanguageSettings;
using ErrorReportSender = Timberborn.ErrorReporting.ErrorReportSender;

namespace Timberborn.ErrorReportingUI {
    public class StandaloneExceptionPanel : MonoBehaviour {
        private static readonly string SendingLocKey = "ExceptionPanel.Sending";
        private static readonly string SendSuccessLocKey = "ExceptionPanel.SendSuccess";
        private static readonly string SendFailLocKey = "ExceptionPanel.SendFail";
        private static readonly string HowToFindReportLocKey = "ExceptionPanel.HowToFindReport";
        private static readonly string IntroductionLocKey = "ExceptionPanel.Introduction";
        private static readonly string ManualInstructionsLocKey = "ExceptionPanel.ManualInstructions";
        private static readonly string PrivacyPolicyAcceptLocKey = "ExceptionPanel.PrivacyPolicyAccept";
        private static readonly string PrivacyPolicyLinkLocKey = "ExceptionPanel.PrivacyPolicyLink";
        private static readonly string SendReportLocKey = "ExceptionPanel.SendReport";
        private static readonly string TitleLocKey = "ExceptionPanel.Title";
        private static readonly string ExitGameLocKey = "Menu.ExitGame";
        private readonly UrlOpener _urlOpener = new UrlOpener();
        private readonly Loc _loc = new Loc();
        public Text Title;
        public Text Introduction;
        public Text HowToFindReport;
        public Text ManualInstruction;
        public Button ExitButton;
        public Text ExitButtonText;
        public Button SendReportButton;
        public Text SendReportButtonText;
        public Toggle PrivacyPolicyToggle;
        public Button PrivacyPolicyLinkButton;
        public Text PrivacyPolicyLabelText;
        public Text PrivacyPolicyButtonText;

        private void Awake() {
            LocalizationRepository localizationRepository = new LocalizationRepository();
            // Reads the language saved under LanguageSettings.LanguageKey, falling back to
            // LocalizationCodes.Default when nothing is stored; the panel builds its own
            // repository and Loc here instead of receiving them.
            string localization = PlayerPrefs.GetString(LanguageSettings.LanguageKey, LocalizationCodes.Default);
            _loc.Initialize(localizationRepository.GetLocalization(localization));
            ExitButton.onClick.AddListener(GameQuitter.Quit);
            SendReportButton.onClick.AddListener(OnSendReportButtonClick);
            PrivacyPolicyLinkButton.onClick.AddListener(OnPrivacyPolicyButtonClick);
            PrivacyPolicyToggle.onValueChanged.AddListener(OnPrivacyPolicyToggleChanged);
            Title.text = _loc.T(TitleLocKey);
            Introduction.text = _loc.T(IntroductionLocKey);
            HowToFindReport.text = _loc.T(HowToFindReportLocKey);
            ManualInstruction.text = _loc.T(ManualInstructionsLocKey);
            ExitButtonText.text = _loc.T(ExitGameLocKey);
            SendReportButtonText.text = _loc.T(SendReportLocKey);
            PrivacyPolicyLabelText.text = _loc.T(PrivacyPolicyAcceptLocKey);
            PrivacyPolicyButtonText.text = _loc.T(PrivacyPolicyLinkLocKey);
        }

        private void OnSendReportButtonClick() {
            // Both controls are disabled first, so neither a second click nor a toggle change can
            // start or re-enable sending while a send is in progress.
            SendReportButton.interactable = false;
            PrivacyPolicyToggle.interactable = false;
            SendReportButtonText.text = _loc.T(SendingLocKey);
            StartCoroutine(SendReportCoroutine());
        }

        private IEnumerator SendReportCoroutine() {
            // Waits one frame so the sending text can be drawn, because SendErrorReport is called
            // directly and blocks the frame until it returns its bool.
            yield return null;
            // On success both controls stay disabled, so the panel cannot send again; only the
            // failure branch re-enables them for a retry.
            if (ErrorReportSender.SendErrorReport()) {
                SendReportButtonText.text = _loc.T(SendSuccessLocKey);
            } else {
                SendReportButtonText.text = _loc.T(SendFailLocKey);
                PrivacyPolicyToggle.interactable = true;
                SendReportButton.interactable = true;
            }
        }

        private void OnPrivacyPolicyToggleChanged(bool newValue) {
            // Sending is possible only while the privacy policy toggle is on; turning it off
            // disables the send button again.
            SendReportButton.interactable = newValue;
        }

        private void OnPrivacyPolicyButtonClick() {
            _urlOpener.OpenPrivacyPolicy();
        }
    }
}
