/*
 * Unity component that snapshots its inspector-set transput array into an immutable array once in
 * Awake, then returns that same snapshot on every request.
 */
using System.Collections.Immutable;
using UnityEngine;

namespace Timberborn.MechanicalSystem
{
    public class TransputSpecificationsProvider : MonoBehaviour, ITransputSpecificationsProvider
    {
        public TransputSpecification[] TransputSpecifications = new TransputSpecification[0];

        private ImmutableArray<TransputSpecification> _transputSpecifications;

        private void Awake()
        {
            // Later edits to the public array are not reflected; calls before Awake return a
            // default ImmutableArray.
            _transputSpecifications = TransputSpecifications.ToImmutableArray();
        }

        public ImmutableArray<TransputSpecification> GetTransputSpecifications()
        {
            return _transputSpecifications;
        }
    }
}
