/*
 * Keeps a text field and a toggle in sync with one good's high distribution limit in a district's
 * limits, and writes user edits back. Initialize must be given the paired low-limit view, which is
 * redrawn after every accepted high-limit edit; the low view redraws this one in turn. When no
 * high limit is set, the field shows ∞ and is disabled.
 */
using Timberborn.DistributionSystem;
using Timberborn.Goods;
using UnityEngine.UIElements;

namespace Timberborn.DistributionSystemUI
{
    internal class HighDistributionLimitView
    {
        private readonly DistrictDistributionLimits _districtDistributionLimits;

        private readonly GoodSpecification _good;

        private readonly TextField _limitField;

        private readonly Toggle _limitEnabledToggle;

        public HighDistributionLimitView(DistrictDistributionLimits districtDistributionLimits, GoodSpecification good, TextField limitField, Toggle limitEnabledToggle)
        {
            _districtDistributionLimits = districtDistributionLimits;
            _good = good;
            _limitField = limitField;
            _limitEnabledToggle = limitEnabledToggle;
        }

        public void Initialize(LowDistributionLimitView lowDistributionLimitView)
        {
            UpdateElementValues();
            // A delayed field raises change events when the edit is committed, not on every
            // keystroke.
            _limitField.isDelayed = true;
            _limitField.RegisterCallback<ChangeEvent<string>>(delegate(ChangeEvent<string> e)
            {
                OnLimitChanged(e, lowDistributionLimitView);
            });
            _limitEnabledToggle.RegisterCallback<ChangeEvent<bool>>(OnLimitEnabledToggled);
        }

        public void UpdateElementValues()
        {
            if (_districtDistributionLimits.TryGetHighLimit(_good, out var limit))
            {
                // Setting the value without notify shows the model's value without re-entering
                // OnLimitChanged.
                _limitField.SetValueWithoutNotify(limit.ToString());
                _limitField.SetEnabled(newValue: true);
                _limitEnabledToggle.value = true;
            }
            else
            {
                _limitField.SetValueWithoutNotify("∞");
                _limitField.SetEnabled(newValue: false);
                _limitEnabledToggle.value = false;
            }
        }

        private void OnLimitEnabledToggled(ChangeEvent<bool> e)
        {
            // Turning the toggle on restores a high limit through ResetHighLimit, and turning it
            // off deactivates the limit. Either way, the controls are then redrawn from the model.
            if (e.newValue)
            {
                _districtDistributionLimits.ResetHighLimit(_good);
            }
            else
            {
                _districtDistributionLimits.DeactivateHighLimit(_good);
            }
            UpdateElementValues();
        }

        private void OnLimitChanged(ChangeEvent<string> e, LowDistributionLimitView lowDistributionLimitView)
        {
            // Example: "-5" parses, is clamped to 0, and 0 is stored. "abc" fails to parse, so the
            // field reverts to its previous text and nothing is stored.
            if (int.TryParse(e.newValue, out var result))
            {
                if (result < 0)
                {
                    result = 0;
                    _limitField.SetValueWithoutNotify(0.ToString());
                }
                _districtDistributionLimits.SetHighLimit(_good, result);
                // The low view is redrawn from the model after the high limit changes.
                lowDistributionLimitView.UpdateElementValues();
            }
            else
            {
                _limitField.SetValueWithoutNotify(e.previousValue);
            }
        }
    }
}
