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
            // Prioritized lines are appended before any ordinary ones, so every prioritized
            // describer's text appears first in the panel.
            foreach (IEntityPrioritizedStateDescriber item in subject.GetComponents<IEntityPrioritizedStateDescriber>())
            {
                item.DescribeEntityPrioritizedState(stringBuilder);
            }
            foreach (IEntityStateDescriber item2 in subject.GetComponents<IEntityStateDescriber>())
            {
                item2.DescribeEntityState(stringBuilder);
            }
            // Any newline left at the end by the last describer is dropped, so describers can end
            // each line with a newline.
            return stringBuilder.ToStringWithoutNewLineEnd();
        }
    }
}
