/*
 * Supplies the immutable list of transput specifications a component declares.
 */
using System.Collections.Immutable;

namespace Timberborn.MechanicalSystem
{
    public interface ITransputSpecificationsProvider
    {
        ImmutableArray<TransputSpecification> GetTransputSpecifications();
    }
}
