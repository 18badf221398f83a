/*
 * Contract for a chargeable store with an integer capacity and a fractional charge.
 */
namespace Timberborn.MechanicalSystem
{
    public interface IBattery
    {
        int Capacity { get; }

        float Charge { get; }

        void ModifyCharge(float chargeDelta);
    }
}
