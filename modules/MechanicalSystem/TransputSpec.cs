/*
 * Marked serializable so that Unity can store it in serialized fields.
 */
using System;

namespace Timberborn.MechanicalSystem
{
    [Serializable]
    public class TransputSpec
    {
    }
}
