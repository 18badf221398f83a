/*
 * Runs the water simulator from the parallel tick, taking SimulationSpeed steps per tick, timing
 * each step and raising ParallelTickFinished after it. Resets are deferred: ResetSimulation only
 * sets a flag, and the next main Tick clears WaterMap and raises WaterGotReset. Speed starts at 0
 * in the map editor and at 1 otherwise.
 */
using System;
using System.Diagnostics;
using Timberborn.Core;
using Timberborn.MapEditorSceneTickSystem;
using Timberborn.SingletonSystem;
using Timberborn.TickSystem;

namespace Timberborn.WaterSystem
{
    [MapEditorSceneTickable]
    internal class WaterSimulationController : IWaterSimulationController, ILoadableSingleton, ITickableSingleton, IParallelTickableSingleton
    {

        private readonly WaterSimulator _waterSimulator;

        private readonly MapEditorMode _mapEditorMode;

        private readonly WaterMap _waterMap;

        private readonly Stopwatch _stopwatch = new Stopwatch();

        /// <summary>
        /// Set by ResetSimulation and cleared in Tick, so several calls before one tick cause only
        /// a single reset.
        /// </summary>
        private bool _resetSimulationInNextTick;

        public long LastTickDurationMs { get; private set; }

        public int SimulationSpeed { get; private set; }

        public event EventHandler ParallelTickFinished;

        public event EventHandler WaterGotReset;

        public WaterSimulationController(WaterSimulator waterSimulator, MapEditorMode mapEditorMode, WaterMap waterMap)
        {
            _waterSimulator = waterSimulator;
            _mapEditorMode = mapEditorMode;
            _waterMap = waterMap;
        }

        public void Load()
        {
            ResetSimulationSpeed();
        }

        public void Tick()
        {
            if (_resetSimulationInNextTick)
            {
                _waterMap.Reset();
                WaterGotReset?.Invoke(this, EventArgs.Empty);
                _resetSimulationInNextTick = false;
            }
        }

        public void ParallelTick()
        {
            TickSimulation();
        }

        public void SetSimulationSpeed(int simulationSpeed)
        {
            SimulationSpeed = simulationSpeed;
        }

        public void ResetSimulationSpeed()
        {
            SetSimulationSpeed(_mapEditorMode.IsMapEditor ? 0 : 1);   
        }

        public void ResetSimulation()
        {
            _resetSimulationInNextTick = true;
        }

        private void TickSimulation()
        {
            // At speed 0 no step runs and LastTickDurationMs keeps its old value. At speed 3 three
            // steps run, and only the last step's time is kept.
            for (var index = 0; index < SimulationSpeed; ++index)
            {
                _stopwatch.Restart();
                _waterSimulator.TickSimulation();
                // The stopwatch stops after the event, so the measured time includes the
                // ParallelTickFinished handlers.
                ParallelTickFinished?.Invoke(this, EventArgs.Empty);
                _stopwatch.Stop();
                LastTickDurationMs = _stopwatch.ElapsedMilliseconds;
            }
        }
    }
}
