/*
 * Serializable description of one transput: a cell offset, a 3D direction, and whether rotation is
 * reversed there.
 */
using System;
using Timberborn.Coordinates;
using UnityEngine;

namespace Timberborn.MechanicalSystem
{
    [Serializable]
    public class TransputSpecification
    {
        public Vector3Int Offset;

        public Direction3D Direction3D;

        public bool ReverseRotation;

        /// <summary>
        /// ReverseRotation is not set here, so it stays false unless assigned afterwards.
        /// </summary>
        public TransputSpecification(Vector3Int offset, Direction3D direction3D)
        {
            Offset = offset;
            Direction3D = direction3D;
        }
    }
}
