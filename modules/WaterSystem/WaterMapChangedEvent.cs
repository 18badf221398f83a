/*
 * Event carrying the coordinates of cells whose ceiled water height changed, as the read-only
 * collection the publisher passes.
 */
using System.Collections.ObjectModel;
using UnityEngine;

namespace Timberborn.WaterSystem
{
    public class WaterMapChangedEvent
    {
        public WaterMapChangedEvent(ReadOnlyCollection<Vector2Int> changedWaterHeights)
        {
            ChangedWaterHeights = changedWaterHeights;
        }

        public ReadOnlyCollection<Vector2Int> ChangedWaterHeights { get; }
    }
}
