/*
 * Unity component exposing tuning values for the water simulation as public serialized fields set
 * in the inspector. The class applies no defaults or checks of its own, so a field left unset
 * stays zero.
 */
using UnityEngine;

namespace Timberborn.WaterSystem
{
    public class WaterSimulationSettings : MonoBehaviour
    {
        public float WaterFlowSpeed;
        public float TimeScale;
        public float WaterSpillThreshold;
        public float NormalEvaporationSpeed;
        public float FastEvaporationDepthThreshold;
        public float FastEvaporationSpeed;
        public float OutflowBalancingScaler;
        public float MaxWaterfallOutflow;
        public float SoftDamThreshold;
        public float MidDamThreshold;
        public float HardDamThreshold;
        public float MaxHardDamDecrease;
        public float MaxWaterSourceStrength;
        public float MaxWaterSourceChangePerSecond;
        public float MinWaterSourceChangeScaler;
    }
}
