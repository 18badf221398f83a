/*
 * Inspector-editable node settings: power output, power input and shaft flag.
 */
using UnityEngine;

namespace Timberborn.MechanicalSystem
{
    public class MechanicalNodeSpecification : MonoBehaviour
    {
        public int PowerOutput;

        public int PowerInput;

        public bool IsShaft;
    }
}
