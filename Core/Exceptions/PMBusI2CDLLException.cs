/*
 * Exception types for failures of the native I2C adapter library. PMBusI2CDLLException is the
 * base, with a read/write variant that carries an ErrorCode and a system variant that wraps a
 * caught exception.
 */
using System;

namespace Melmetix.Core.Exceptions
{
    public class PMBusI2CDLLException : Exception
    {
        public PMBusI2CDLLException()
            : base()
        {
        }

        public PMBusI2CDLLException(string message)
            : base(message) 
        {
        }

        public PMBusI2CDLLException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    public class PMBusI2CDllReadWriteException : PMBusI2CDLLException
    {
        /// <summary>
        /// The error code's name is appended to the message directly, with no separator.
        /// </summary>
        public PMBusI2CDllReadWriteException(string message, ErrorCode error)
            : base(message + error.ToString())
        {
        }
    }

    public class PMBusI2CDllSystemException : PMBusI2CDLLException
    {
        public PMBusI2CDllSystemException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
