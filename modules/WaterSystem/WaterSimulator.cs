/*
 * Advances the water simulation by one step. Each step first works out, for every map cell, how
 * much water flows to each of its four neighbours, then applies all those flows to the depths and
 * evaporates water. Finally it refreshes the transient water map and posts a WaterMapChangedEvent
 * if any heights changed. Flow is driven by differences in water surface, which is impermeable
 * height plus depth, so water runs only from higher surfaces to lower ones.
 */
using Timberborn.MapIndexSystem;
using Timberborn.SingletonSystem;
using Timberborn.TickSystem;
using UnityEngine;

namespace Timberborn.WaterSystem
{
    internal class WaterSimulator
    {
        private readonly WaterMap _waterMap;

        private readonly ImpermeableSurfaceService _impermeableSurfaceService;

        private readonly TransientWaterMap _transientWaterMap;

        private readonly MapIndexService _mapIndexService;

        private readonly WaterSimulationSettings _waterSimulationSettings;

        private readonly TickerConfiguration _tickerConfiguration;

        private readonly EventBus _eventBus;

        public WaterSimulator(WaterMap waterMap, ImpermeableSurfaceService impermeableSurfaceService,
                              TransientWaterMap transientWaterMap, MapIndexService mapIndexService,
                              WaterSimulationSettings waterSimulationSettings,
                              TickerConfiguration tickerConfiguration, EventBus eventBus)
        {
            _waterMap = waterMap;
            _impermeableSurfaceService = impermeableSurfaceService;
            _transientWaterMap = transientWaterMap;
            _mapIndexService = mapIndexService;
            _waterSimulationSettings = waterSimulationSettings;
            _tickerConfiguration = tickerConfiguration;
            _eventBus = eventBus;
        }

        public void TickSimulation()
        {
            // Simulated time per step is the tick interval scaled by TimeScale; with 0.1 seconds
            // and TimeScale 2, each step covers 0.2 seconds.
            var deltaTime = _tickerConfiguration.TickIntervalInSeconds * _waterSimulationSettings.TimeScale;
            // All outflows are computed from the depths before any depth changes, so the order in
            // which cells are visited does not affect the result.
            UpdateOutflows(deltaTime);
            UpdateDepths(deltaTime);
            _transientWaterMap.Refresh();
            // The event is posted only when the transient map reports changed heights for this
            // step.
            if (_transientWaterMap.ChangedWaterHeightsLastTick.Count > 0)
            {
                _eventBus.Post(new WaterMapChangedEvent(_transientWaterMap.ChangedWaterHeightsLastTick));
            }
        }

        /// <summary>
        /// Border cells get no outflow, so no water leaves the map.
        /// </summary>
        private void UpdateOutflows(float deltaTime)
        {
            var size = _mapIndexService.MapSize;
            var stride = _mapIndexService.Stride;
            // Flow to each neighbour is the surface drop times the flow speed times the step time.
            var scale = _waterSimulationSettings.WaterFlowSpeed * deltaTime;
            for (var y = 0; y < size.y; y++)
            {
                for (var x = 0; x < size.x; x++)
                {
                    var index = _mapIndexService.CoordinatesToIndex(new Vector2Int(x, y));
                    var outflow = new WaterFlow
                    {
                        Bottom = y > 0 ? Outflow(index, index - stride, scale) : 0f,
                        Left = x > 0 ? Outflow(index, index - 1, scale) : 0f,
                        Top = y < size.y - 1 ? Outflow(index, index + stride, scale) : 0f,
                        Right = x < size.x - 1 ? Outflow(index, index + 1, scale) : 0f
                    };
                    var total = outflow.Bottom + outflow.Left + outflow.Top + outflow.Right;
                    var depth = _waterMap.WaterDepths[index];
                    // A cell never sends out more than it holds: with depth 1 and outflows of 0.8
                    // and 0.6, the total of 1.4 scales both by about 0.714, to 0.571 and 0.429.
                    if (total > depth)
                    {
                        var limit = depth / total;
                        outflow.Bottom *= limit;
                        outflow.Left *= limit;
                        outflow.Top *= limit;
                        outflow.Right *= limit;
                    }
                    _waterMap.Outflows[index] = outflow;
                }
            }
        }

        private void UpdateDepths(float deltaTime)
        {
            var size = _mapIndexService.MapSize;
            var stride = _mapIndexService.Stride;
            var outflows = _waterMap.Outflows;
            var depths = _waterMap.WaterDepths;
            for (var y = 0; y < size.y; y++)
            {
                for (var x = 0; x < size.x; x++)
                {
                    var index = _mapIndexService.CoordinatesToIndex(new Vector2Int(x, y));
                    var outflow = outflows[index];
                    // The new depth is the old depth minus this cell's four outflows plus each
                    // neighbour's outflow toward it, such as the lower neighbour's Top.
                    var depth = depths[index]
                                - outflow.Bottom - outflow.Left - outflow.Top - outflow.Right
                                + outflows[index - stride].Top + outflows[index - 1].Right
                                + outflows[index + stride].Bottom + outflows[index + 1].Left;
                    // Evaporation scales with the step time, and the result is clamped at 0.
                    depths[index] = Mathf.Max(0f, depth - EvaporationSpeed(depth) * deltaTime);
                }
            }
        }

        private float Outflow(int index, int neighbour, float scale)
        {
            // Only a positive drop produces flow, so between two cells at most one direction
            // carries water.
            return Mathf.Max(0f, WaterSurface(index) - WaterSurface(neighbour)) * scale;
        }

        private float WaterSurface(int index)
        {
            return _impermeableSurfaceService.Heights[index] + _waterMap.WaterDepths[index];
        }

        private float EvaporationSpeed(float depth)
        {
            // Water shallower than the threshold evaporates at the fast speed, and deeper water at
            // the normal one.
            return depth < _waterSimulationSettings.FastEvaporationDepthThreshold
                ? _waterSimulationSettings.FastEvaporationSpeed
                : _waterSimulationSettings.NormalEvaporationSpeed;
        }
    }
}
