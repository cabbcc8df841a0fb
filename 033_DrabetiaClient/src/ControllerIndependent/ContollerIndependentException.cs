/*
 * Defines an exception type derived from Exception whose four constructors each pass their
 * arguments to the matching base constructor, adding no state or behaviour of their own.
 */
using System;

namespace DrabeTia.Client.ControllerIndependent
{
    public class ContollerIndependentException : Exception
    {
        public ContollerIndependentException(string message) : base(message)
        {
        }

        /// <summary>
        /// Serialization constructor, called through the runtime serialization infrastructure to
        /// rebuild the exception from stored data.
        /// </summary>
        protected ContollerIndependentException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) 
            : base(info, context)
        {
        }

        public ContollerIndependentException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// With no arguments, the message falls back to the base Exception default.
        /// </summary>
        public ContollerIndependentException()
        {
        }
    }
}
