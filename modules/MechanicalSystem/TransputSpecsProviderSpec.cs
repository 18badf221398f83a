/*
 * Serializes a list of transput specs and hands it out read-only through an interface, so
 * consumers can read the specs without changing them.
 */
using System.Collections.Generic;
using Timberborn.BaseComponentSystem;
using Timberborn.Common;
using UnityEngine;
using UnityEngine.Serialization;

namespace Timberborn.MechanicalSystem
{
    public interface ITransputSpecsProvider
    {
        ReadOnlyList<TransputSpec> TransputSpecs { get; }
    }

    public class TransputSpecsProviderSpec : BaseComponent, ITransputSpecsProvider
    {
        /// <summary>
        /// Keeps data saved under the old field name loading into this field.
        /// </summary>
        [FormerlySerializedAs("_transputSpecifications"), SerializeField]
        private List<TransputSpec> _transputSpecs;

        public ReadOnlyList<TransputSpec> TransputSpecs => _transputSpecs.AsReadOnlyList();
    }
}
