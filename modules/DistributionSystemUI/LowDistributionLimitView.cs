/*
 * Keeps a text field in sync with one good's low distribution limit in a district's limits and
 * writes committed edits back, mirroring the high-limit view. Initialize needs the paired
 * high-limit view, which is redrawn after each accepted low-limit edit.
 */
using Timberborn.DistributionSystem;
using Timberborn.Goods;
using UnityEngine.UIElements;

namespace Timberborn.DistributionSystemUI
{
    internal class LowDistributionLimitView
    {
        private readonly DistrictDistributionLimits _districtDistributionLimits;

        private readonly GoodSpecification _good;

        private readonly TextField _limitField;

        public LowDistributionLimitView(DistrictDistributionLimits districtDistributionLimits, GoodSpecification good, TextField limitField)
        {
            _districtDistributionLimits = districtDistributionLimits;
            _good = good;
            _limitField = limitField;
        }

        public void Initialize(HighDistributionLimitView highDistributionLimitView)
        {
            UpdateElementValues();
            // Change events arrive only when the edit is committed.
            _limitField.isDelayed = true;
            _limitField.RegisterCallback<ChangeEvent<string>>(delegate(ChangeEvent<string> e)
            {
                OnLimitChanged(e, highDistributionLimitView);
            });
        }

        public void UpdateElementValues()
        {
            // Always shows a number, because unlike the high limit, the low limit is read with no
            // absent case.
            _limitField.value = _districtDistributionLimits.GetLowLimit(_good).ToString();
        }

        private void OnLimitChanged(ChangeEvent<string> e, HighDistributionLimitView highDistributionLimitView)
        {
            // Negative input is stored as 0; unparsable text restores the prior value and stores
            // nothing.
            if (int.TryParse(e.newValue, out var result))
            {
                if (result < 0)
                {
                    result = 0;
                    _limitField.SetValueWithoutNotify(0.ToString());
                }
                _districtDistributionLimits.SetLowLimit(_good, result);
                highDistributionLimitView.UpdateElementValues();
            }
            else
            {
                _limitField.SetValueWithoutNotify(e.previousValue);
            }
        }
    }
}
