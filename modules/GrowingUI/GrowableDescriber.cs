/*
 * Produces entity-panel text for a growable object. It shows a growth percentage while the object
 * is neither grown nor dead, and a growth-time row only when its game object is inactive in the
 * hierarchy. InjectDependencies must supply the localizer, and Awake must cache the Growable
 * component, before either describe method runs.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Timberborn.EntityPanelSystem;
using Timberborn.Growing;
using Timberborn.Localization;
using Timberborn.CoreUIT;
using Bindito.Core;
using UnityEngine;

namespace Timberborn.GrowingUI
{
    internal class GrowableDescriber : MonoBehaviour, IEntityPrioritizedStateDescriber, IEntityDescriber
    {
        private static readonly string ProgressLocKey = "Growing.Progress";

        private static readonly string TimeLocKey = "Growing.Time";

        private ILoc _loc;

        private Growable _growable;

        [Inject]
        public void InjectDependencies(ILoc loc)
        {
            _loc = loc;
        }

        private void Awake()
        {
            _growable = GetComponent<Growable>();
        }

        public void DescribeEntityPrioritizedState(StringBuilder stringBuilder)
        {
            if (!_growable.IsGrown && !_growable.IsDead)
            {
                // Floor keeps the value from rounding up: progress 0.996 gives 99.6, which floors
                // to 99. Without it, the F0 format would round this to 100 while the object is
                // still growing.
                double progressPercent = Math.Floor(_growable.GrowthProgress * 100f);
                // The extra newline after AppendLine leaves a blank line below the progress text.
                stringBuilder.AppendLine(_loc.T(ProgressLocKey, $"{progressPercent:F0}") + "\n");
            }
        }

        public IEnumerable<EntityDescription> DescribeEntity()
        {
            // Yields nothing while the object is active in the hierarchy, so the sequence is empty
            // then.
            if (!gameObject.activeInHierarchy)
            {
                string growthTimeInDays = $"{_growable.GrowthTimeInDays:F0}";
                string text = SpecialStrings.RowStarter + _loc.T(TimeLocKey, growthTimeInDays);
                yield return EntityDescription.CreateTextSection(text, 8);
            }
        }
    }
}
