/*
 * Immutable running totals of power produced and demanded in a mechanical graph; each node change
 * returns a new value rather than mutating this one.
 */
using UnityEngine;

namespace Timberborn.MechanicalSystem
{
    public readonly struct MechanicalGraphPower
    {
        public int PowerOutputSum { get; }

        public int PowerInputSum { get; }

        public float PowerEfficiency { get; }

        private MechanicalGraphPower(int powerOutputSum, int powerInputSum)
        {
            PowerOutputSum = powerOutputSum;
            PowerInputSum = powerInputSum;
            // Efficiency is output over input, capped at 1: output 30 and input 60 give 0.5, while
            // output 90 and input 60 still give 1.
            PowerEfficiency = Mathf.Min((float)PowerOutputSum / PowerInputSum, 1f);
        }

        public MechanicalGraphPower AddNode(MechanicalNode node)
        {
            return new MechanicalGraphPower(
                PowerOutputSum + node.PowerOutput,
                PowerInputSum + node.PowerInput
                );
        }

        /// <summary>
        /// Subtracts the node's current values, so they must match what was added earlier.
        /// </summary>
        public MechanicalGraphPower RemoveNode(MechanicalNode node)
        {
            return new MechanicalGraphPower(
                PowerOutputSum - node.PowerOutput,
                PowerInputSum - node.PowerInput
            );
        }
    }
}
