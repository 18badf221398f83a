/*
 * Shows error information once ExceptionListener reports the first uncaught exception. In the
 * editor or with dev mode on, it instantiates DevModeExceptionPanel under this object; otherwise
 * it asks SceneLoader to show error info. The subscription lasts from Awake to OnDestroy, while
 * dependencies come through injection.
 */
using System;
using UnityEngine;
using ExceptionListener = Timberborn.ErrorReporting.ExceptionListener;
using DevModeManager = Timberborn.Debugging.DevModeManager;
using IInstantiator = Bindito.Unity.IInstantiator;
using Inject = Bindito.Core.InjectAttribute;
using SceneLoader = Timberborn.SceneLoading.SceneLoader;

namespace Timberborn.ErrorReportingUI {
    public class ExceptionInfoShower : MonoBehaviour {
        public GameObject DevModeExceptionPanel;
        private DevModeManager _devModeManager;
        private IInstantiator _instantiator;
        private SceneLoader _sceneLoader;

        private void Awake() {
            ExceptionListener.FirstUncaughtException += OnFirstUncaughtException;
        }

        private void OnDestroy() {
            // The event is static, so without unsubscribing it would keep calling into this
            // destroyed component.
            ExceptionListener.FirstUncaughtException -= OnFirstUncaughtException;
        }

        [Inject]
        public void InjectDependencies(SceneLoader sceneLoader, DevModeManager devModeManager,
            IInstantiator instantiator) {
            _sceneLoader = sceneLoader;
            _devModeManager = devModeManager;
            _instantiator = instantiator;
        }

        private void OnFirstUncaughtException(object sender, EventArgs e) {
            ShowExceptionInfo();
        }

        private void ShowExceptionInfo() {
            // Application.isEditor is checked first, so _devModeManager is only read outside the
            // editor, where injection must already have run.
            if (Application.isEditor || _devModeManager.Enabled) {
                _instantiator.Instantiate(DevModeExceptionPanel, transform);
                return;
            }

            _sceneLoader.ShowErrorInfo();
        }
    }
}
