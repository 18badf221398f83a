/*
 * Stores charge up to a capacity set in the inspector. ModifyCharge clamps the result, so a
 * capacity of 100 at charge 90 plus 25 gives 100, and minus 200 gives 0.
 */
using UnityEngine;

namespace Timberborn.MechanicalSystem
{
    public class Battery : MonoBehaviour, IBattery
    {
        [SerializeField]
        private int _capacity;

        public int Capacity => _capacity;

        public float Charge { get; private set; }

        public void ModifyCharge(float chargeDelta)
        {
            Charge = Mathf.Clamp(Charge + chargeDelta, 0f, _capacity);
        }
    }
}
