/*
 * Contract for driving the water simulation: events after each simulated step and after a reset,
 * the last step's timing, and speed control.
 */
using System;

namespace Timberborn.WaterSystem
{
    public interface IWaterSimulationController
    {
        event EventHandler ParallelTickFinished;

        event EventHandler WaterGotReset;

        long LastTickDurationMs { get; }

        int SimulationSpeed { get; }

        void SetSimulationSpeed(int simulationSpeed);

        void ResetSimulationSpeed();

        void ResetSimulation();
    }
}
