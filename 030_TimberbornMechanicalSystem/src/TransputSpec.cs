using System;
using Timberborn.Coordinates;
using UnityEngine;

namespace Timberborn.MechanicalSystem
{
    /// <summary>
    /// The successor of TransputSpecification, with the same serialized fields.
    /// </summary>
    [Serializable]
    public class TransputSpec
    {
        public Vector3Int Offset;

        public Direction3D Direction3D;

        public bool ReverseRotation;
    }
}
