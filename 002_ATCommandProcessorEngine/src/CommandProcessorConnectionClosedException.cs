/*
 * Defines a serializable exception for a device connection that closed during command processing;
 * it adds no fields, so all state lives in the base Exception.
 */
using System;
using System.IO.Ports;

namespace ATCommandProcessorEngine
{
    #region Exceptions
    [Serializable]
    public class CommandProcessorConnectionClosedException : Exception
    {
        public CommandProcessorConnectionClosedException(string message)
            : base(message) { }

        public CommandProcessorConnectionClosedException()
            : base() { }

        /// <summary>
        /// Rebuilds the exception during deserialization by handing the stored data directly to the
        /// base class.
        /// </summary>
        public CommandProcessorConnectionClosedException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
    }
    #endregion

}
