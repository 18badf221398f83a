/*
 * Derives two per-cell views from WaterMap and ImpermeableSurfaceService: a flow direction vector
 * built from each cell's outflows, and a ceiled water surface height. It also keeps the
 * coordinates whose ceiled height changed during the last Refresh. Load sizes both arrays to the
 * total map size and calls Refresh once; later refreshes depend on callers. Refresh reads the
 * WaterMap and ImpermeableSurfaceService arrays, so those must already be loaded.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Timberborn.MapIndexSystem;
using Timberborn.SingletonSystem;
using UnityEngine;

namespace Timberborn.WaterSystem
{
    internal class TransientWaterMap : ILoadableSingleton
    {
        private readonly MapIndexService _mapIndexService;

        private readonly WaterMap _waterMap;

        private readonly ImpermeableSurfaceService _impermeableSurfaceService;

        public Vector2[] WaterFlowDirections { get; private set; }

        public int[] CeiledWaterHeights { get; private set; }

        /// <summary>
        /// The read-only wrapper is made once in the constructor over the private list, which is
        /// cleared and refilled on each refresh, so anyone holding it sees the current contents.
        /// </summary>
        public ReadOnlyCollection<Vector2Int> ChangedWaterHeightsLastTick { get; }

        private readonly List<Vector2Int> _changedWaterHeightsLastTick = new List<Vector2Int>();

        public TransientWaterMap(MapIndexService mapIndexService, WaterMap waterMap, ImpermeableSurfaceService impermeableSurfaceService)
        {
            _mapIndexService = mapIndexService;
            _waterMap = waterMap;
            _impermeableSurfaceService = impermeableSurfaceService;
            ChangedWaterHeightsLastTick = _changedWaterHeightsLastTick.AsReadOnly();
        }
        
        public void Load()
        {
            var totalMapSize = _mapIndexService.TotalMapSize;
            WaterFlowDirections = new Vector2[totalMapSize];
            CeiledWaterHeights = new int[totalMapSize];
            Refresh();
        }

        public void Refresh()
        {
            RecalculateWaterFlowDirections();
            RecalculateCeiledWaterHeights();
        }

        private void RecalculateWaterFlowDirections()
        {
            for (var i = 0; i < WaterFlowDirections.Length; i++)
            {
                ref var waterFlow = ref this._waterMap.Outflows[i];
                // For example, Right 0.5 and Left 0.2 give x = 0.3, while Top 0 and Bottom 0.4
                // give y = -0.4.
                var horizontalFlow = waterFlow.Right - waterFlow.Left;
                var verticalFlow = waterFlow.Top - waterFlow.Bottom;
                WaterFlowDirections[i] = new Vector2(horizontalFlow, verticalFlow);
            }
        }

        private void RecalculateCeiledWaterHeights()
        {
            // The list is cleared first so that it holds only the changes from this refresh.
            _changedWaterHeightsLastTick.Clear();
            for (var index = 0; index < _waterMap.WaterDepths.Length; index++)
            {
                var nextValue = CalculateCeiledWaterHeight(index);
                var currentValue = this.CeiledWaterHeights[index];
                // On the first Refresh from Load, every stored value is still 0, so each cell with
                // water above its surface is reported as changed.
                if (nextValue != currentValue)
                {
                    _changedWaterHeightsLastTick.Add(_mapIndexService.IndexToCoordinates(index));
                }

                this.CeiledWaterHeights[index] = nextValue;
            }
        }
        
        private int CalculateCeiledWaterHeight(int index)
        {
            var waterDepth = _waterMap.WaterDepths[index];
            var surfaceHeight = _impermeableSurfaceService.Heights[index];
            var ceiledSurfaceHeight = Mathf.CeilToInt(surfaceHeight);
            var ceiledWaterHeight = Mathf.CeilToInt(surfaceHeight + waterDepth);
            // Heights are ints, so the ceiled surface equals the surface height. For surface 3 and
            // depth 0.2, ceil(3.2) = 4 > 3 and the result is 4. With depth 0, 3 <= 3 and the
            // result is 0.
            return ceiledWaterHeight <= ceiledSurfaceHeight ? 0 : ceiledWaterHeight;
        }
    }
}
