/*
 * Exposes power input and output from the MechanicalNodeSpecification on the same object, which is
 * fetched in Awake, so the properties must not be read before Awake.
 */
using UnityEngine;

namespace Timberborn.MechanicalSystem
{
    public class MechanicalNode : MonoBehaviour
    {
        private MechanicalNodeSpecification _specification;

        public int PowerInput => _specification.PowerInput;

        public int PowerOutput => _specification.PowerOutput;

        private void Awake()
        {
            _specification = GetComponent<MechanicalNodeSpecification>();
        }
    }
}
