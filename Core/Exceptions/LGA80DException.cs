/*
 * Base exception for this code. Format turns it into an ErrorItem with an empty first field, the
 * text "Unexpected error" and the message; ConverterException overrides it.
 */
namespace Melmetix.Core.Exceptions
{
    using System;
    using Melmetix.Core.Model;

    public class LGA80DException : Exception
    {
        public LGA80DException()
        {
        }

        public LGA80DException(String message) : base(message)
        {
        }

        public LGA80DException(Exception innerException) : base("", innerException)
        {
        }

        public LGA80DException(String message, Exception innerException) : base(message, innerException)
        {
        }

        public virtual ErrorItem Format()
        {
            return new ErrorItem("", "Unexpected error", Message);
        }
    }
}
