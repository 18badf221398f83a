/*
 * Declares a plain exception type that adds no state, with constructors that forward straight to
 * the matching System.Exception constructors.
 */
using System;

namespace Timberborn.EntitySystem
{
    public class EntityInstantiationException : Exception
    {
        public EntityInstantiationException() : base()
        {
        }

        public EntityInstantiationException(string message) : base(message)
        {
        }

        /// <summary>
        /// Keeps the causing exception as InnerException so its details stay with this one.
        /// </summary>
        public EntityInstantiationException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
