/*
 * Collects a game object's state text in one shared builder. Prioritized describer components
 * write first and ordinary describers after, so prioritized text leads the result.
 */
using System.Text;
using Timberborn.Common;
using UnityEngine;

namespace Timberborn.EntityPanelSystem
{
    public class EntityStateDescriptionService
    {
        public string Describe(GameObject subject)
        {
            var stringBuilder = new StringBuilder();
            // Components are visited in the order GetComponents returns them, and each appends
            // directly to the shared builder.
            foreach (IEntityPrioritizedStateDescriber prioritizedStateDescriber in subject.GetComponents<IEntityPrioritizedStateDescriber>())
            {
                prioritizedStateDescriber.DescribeEntityPrioritizedState(stringBuilder);
            }
            // Runs only after every prioritized describer has written, so this text follows
            // theirs.
            foreach (IEntityStateDescriber stateDescriber in subject.GetComponents<IEntityStateDescriber>())
            {
                stateDescriber.DescribeEntityState(stringBuilder);
            }
            return stringBuilder.ToStringWithoutNewLineEnd();
        }
    }
}
