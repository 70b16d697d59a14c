/*
 * Signals a failed command. The message names it, e.g. "Command CLEAR_FAULTS failed", since
 * string.Format writes a defined enum member by name.
 */
namespace Melmetix.Core.Exceptions
{
    using System;

    public class CommandFailedException : LGA80DException
    {
        public CommandFailedException(CommandWord command) : base(string.Format("Command {0} failed", command))
        {
        }

        public CommandFailedException(CommandWord command, Exception ex) : base(string.Format("Command {0} failed", command), ex)
        {
        }
    }
}
