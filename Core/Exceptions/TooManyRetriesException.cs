/*
 * Exception derived from LGA80DException, with the failing command word formatted into its
 * message.
 */
namespace Melmetix.Core.Exceptions
{
    public class TooManyRetriesException : LGA80DException
    {
        public TooManyRetriesException(CommandWord command)
            : base(string.Format("The software has tried too many times on command {0}", command))
        {
        }
    }
}
