/*
 * Wraps the building's battery and exposes its capacity, charge and fill level to other code. The
 * controller starts disabled in Awake and is enabled only between entering and leaving the
 * finished state, so Operational stays false for unfinished buildings even when unpaused.
 */
using Bindito.Core;
using Timberborn.BaseComponentSystem;
using Timberborn.BlockSystem;
using Timberborn.ConstructibleSystem;
using Timberborn.BuildingsBlocking;
using Timberborn.TimeSystem;

namespace Timberborn.MechanicalSystem
{
    public class BatteryController : BaseComponent, IFinishedStateListener
    {
        private PausableBuilding _pausableBuilding;

        private IBattery _battery;

        public int Capacity => _battery.Capacity;

        public float Charge => _battery.Charge;

        public bool Operational => !_pausableBuilding.Paused && enabled;

        public bool HasCharge => Charge > 0f;

        /// <summary>
        /// A tolerance stands in for exact float equality: with capacity 100, a charge of 99.99995
        /// counts as full.
        /// </summary>
        public bool IsNotFullyCharged => System.Math.Abs(Charge - Capacity) > 0.0001f;

        public float NormalizedCharge
        {
            get
            {
                // Guards against dividing by zero; otherwise charge 50 of capacity 200 gives 0.25.
                if (Capacity == 0)
                {
                    return 0f;
                }
                return Charge / Capacity;
            }
        }

        public void Awake()
        {
            _pausableBuilding = GetComponentFast<PausableBuilding>();
            _battery = GetComponentFast<IBattery>();
            enabled = false;
        }

        public void OnEnterFinishedState()
        {
            enabled = true;
        }

        public void OnExitFinishedState()
        {
            enabled = false;
        }

        /// <summary>
        /// Passes the delta straight to the battery, which applies any limits itself.
        /// </summary>
        public void ModifyCharge(float chargeDelta)
        {
            _battery.ModifyCharge(chargeDelta);
        }
    }
}
