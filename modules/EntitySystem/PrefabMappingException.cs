/*
 * Declares a stateless exception type whose constructors simply forward message and cause to
 * System.Exception.
 */
using System;

namespace Timberborn.EntitySystem
{
    public class PrefabMappingException : Exception
    {
        public PrefabMappingException() : base()
        {
        }

        public PrefabMappingException(string message) : base(message)
        {
        }

        /// <summary>
        /// The wrapped exception becomes InnerException, keeping its original stack trace.
        /// </summary>
        public PrefabMappingException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
