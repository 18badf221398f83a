/*
 * Event object carrying one mechanical graph reference, set at construction and read-only
 * afterwards.
 */
namespace Timberborn.MechanicalSystem
{
    public class MechanicalGraphUpdatedEvent
    {
        public MechanicalGraph MechanicalGraph { get; }

        public MechanicalGraphUpdatedEvent(MechanicalGraph mechanicalGraph)
        {
            MechanicalGraph = mechanicalGraph;
        }
    }
}
