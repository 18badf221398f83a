/*
 * Builds the cutting-yield text shown in an entity's panel. While the attached Cuttable's yielder
 * is yielding, the text is appended to the state description. While the object is inactive, it is
 * returned as a text section instead. Both paths share Describe, which formats the Cuttable's
 * Yield with the localized label.
 */
using System.Collections.Generic;
using System.Text;
using Bindito.Core;
using Timberborn.Cutting;
using Timberborn.EntityPanelSystem;
using Timberborn.Localization;
using Timberborn.YieldingUI;
using UnityEngine;

namespace Timberborn.CuttingUI
{
    public class CuttableDescriber : MonoBehaviour, IEntityStateDescriber, IEntityDescriber
    {
        private static readonly string YieldLocKey = "Cutting.Yield";

        private YieldDescriber _yieldDescriber;

        private ILoc _loc;

        private Cuttable _cuttable;

        [Inject]
        public void InjectDependencies(YieldDescriber yieldDescriber, ILoc loc)
        {
            _yieldDescriber = yieldDescriber;
            _loc = loc;
        }

        private void Awake()
        {
            // Looked up once here. Without a Cuttable the field stays null, and both describe
            // methods then add nothing.
            _cuttable = GetComponent<Cuttable>();
        }

        public void DescribeEntityState(StringBuilder stringBuilder)
        {
            if (_cuttable && _cuttable.Yielder.IsYielding)
            {
                stringBuilder.AppendLine(Describe());
            }
        }

        public IEnumerable<EntityDescription> DescribeEntity()
        {
            if (_cuttable && !gameObject.activeSelf)
            {
                // TrimEnd strips trailing whitespace or newlines from the yield text so the
                // section ends cleanly after the row starter.
                yield return EntityDescription.CreateTextSection(CoreUIT.SpecialStrings.RowStarter + Describe().TrimEnd(), 3);
            }
        }

        private string Describe()
        {
            return _yieldDescriber.Describe(_cuttable.Yield, _loc.T(YieldLocKey));
        }
    }
}
