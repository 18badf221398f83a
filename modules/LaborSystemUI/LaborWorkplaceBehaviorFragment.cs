/*
 * Shows an on/off toggle for the selected entity's LaborWorkplaceBehavior and writes user changes
 * back to it. InitializeFragment must run first because it loads the root and wires the toggle.
 * ShowFragment captures the component and syncs the toggle, UpdateFragment sets visibility each
 * refresh, and ClearFragment drops the component and hides the root.
 */
using Timberborn.CoreUIT;
using Timberborn.EntityPanelSystem;
using Timberborn.LaborSystem;
using UnityEngine;
using UnityEngine.UIElements;

namespace Timberborn.LaborSystemUI
{
    internal class LaborWorkplaceBehaviorFragment : IEntityPanelFragment
    {
        private readonly VisualElementLoader _visualElementLoader;
        private Toggle _isOnToggle;
        private LaborWorkplaceBehavior _laborWorkplaceBehavior;
        private VisualElement _root;

        public LaborWorkplaceBehaviorFragment(VisualElementLoader visualElementLoader)
        {
            _visualElementLoader = visualElementLoader;
        }

        public VisualElement InitializeFragment()
        {
            const string path = "Master/EntityPanel/LaborWorkplaceBehaviorFragment";
            _root = _visualElementLoader.LoadVisualElement(path);
            _isOnToggle = _root.Q<Toggle>("Toggle");
            // Writes to whichever behavior the latest ShowFragment captured.
            _isOnToggle.RegisterValueChangedCallback(v => { _laborWorkplaceBehavior.IsOn = v.newValue; });
            // Starts hidden until UpdateFragment finds an enabled behavior.
            _root.ToggleDisplayStyle(false);
            return _root;
        }

        public void ShowFragment(GameObject entity)
        {
            _laborWorkplaceBehavior = entity.GetComponent<LaborWorkplaceBehavior>();
            // Unity's bool conversion is false for a missing or destroyed component.
            if (_laborWorkplaceBehavior)
            {
                // Updating without notifying keeps the callback from writing the same value back.
                _isOnToggle.SetValueWithoutNotify(_laborWorkplaceBehavior.IsOn);
            }
        }

        public void ClearFragment()
        {
            _laborWorkplaceBehavior = null;
            Hide();
        }

        public void UpdateFragment()
        {
            // Visible only while a behavior exists and is enabled.
            _root.ToggleDisplayStyle(_laborWorkplaceBehavior && _laborWorkplaceBehavior.enabled);
        }

        private void Hide()
        {
            _root.ToggleDisplayStyle(false);
        }
    }
}
