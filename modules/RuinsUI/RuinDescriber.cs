/*
 * Adds a line describing a ruin's yield to the entity panel's state text, passing the Ruin
 * component's yielder yield and a label localized from YieldLocKey to the shared YieldDescriber.
 */
using System.Text;
using Bindito.Core;
using Timberborn.EntityPanelSystem;
using Timberborn.Localization;
using Timberborn.Ruins;
using Timberborn.YieldingUI;
using UnityEngine;

namespace Timberborn.RuinsUI
{
    public class RuinDescriber : MonoBehaviour,
        IEntityStateDescriber
    {
        private static readonly string YieldLocKey = "Ruins.Yield";
        private YieldDescriber _yieldDescriber;
        private ILoc _loc;
        private Ruin _ruin;

        [Inject]
        public void InjectDependencies(YieldDescriber yieldDescriber, ILoc loc)
        {
            _yieldDescriber = yieldDescriber;
            _loc = loc;
        }

        private void Awake()
        {
            // Cached once in Awake, since DescribeEntityState reads it on each call; the
            // configurator adds this describer only to objects that have a Ruin.
            _ruin = GetComponent<Ruin>();
        }

        public void DescribeEntityState(StringBuilder stringBuilder)
        {
            stringBuilder.AppendLine(_yieldDescriber.Describe(_ruin.Yielder.Yield, _loc.T(YieldLocKey)));
        }
    }
}
