/*
 * Lets a power generator report its strength as one float.
 */
using UnityEngine;

namespace Timberborn.MechanicalSystem
{
    public interface IPowerGenerator
    {
        float GeneratorStrength { get; }
    }
}
