/*
 * Exception raised when a converter does not respond, tagged CONVERTER_OFFLINE with the DEVICE_ID
 * command. Its details text is the error type's message for the target's slave address.
 */
using Melmetix.Core.Entity;

namespace Melmetix.Core.Exceptions
{
    public class ConverterOfflineException : ConverterException
    {
        public ConverterOfflineException(PMBusTarget target)
            : base(ErrorType.CONVERTER_OFFLINE, target, CommandWord.DEVICE_ID) { }

        public override string Details
        {
            get
            {
                return Type.Details(Target.SlaveAddress);
            }
        }
    }
}
