namespace Melmetix.Core.Exceptions
{
    using System;
    using Melmetix.Core.Entity;
    using Melmetix.Core.Model;

    /// <summary>
    /// Simple runtime exception for unexpected errors
    /// </summary> 
    public class ConverterException : LGA80DException
    {
        private ErrorType errorType;
        private PMBusTarget target;
        private CommandWord command;

        /// <summary>
        /// No message is passed to the base, so Message holds the default exception text. Details
        /// and Format carry the useful text.
        /// </summary>
        public ConverterException(ErrorType errorType, PMBusTarget target, CommandWord command)
        {
            this.errorType = errorType;
            this.target = target;
            this.command = command;
        }

        /// <summary>
        /// An empty message is passed to the base. The readable text comes from Details.
        /// </summary>
        public ConverterException(ErrorType errorType, PMBusTarget target, CommandWord command, Exception innerException) : base("", innerException)
        {
            this.errorType = errorType;
            this.target = target;
            this.command = command;
        }

        /// <summary>
        /// Type of error that was encountered..
        /// </summary>
        public ErrorType Type
        {
            get { return errorType; }
        }

        /// <summary>
        /// The hardware target that was attempted to be contacted at the time the runtime error was thrown.
        /// </summary>
        public PMBusTarget Target
        {
            get { return target; }
        }

        /// <summary>
        /// The command that was sent to the target at the time the runtime error was thrown.
        /// </summary>
        public CommandWord Command
        {
            get { return command; }
        }

        /// <summary>
        /// Gets formatted error details based on the commands details and the type of unexpected error that occured.
        /// </summary>
        public virtual String Details
        {
            get
            {
                // A new CommandSetImpl is built on every access, so the whole command table is
                // rebuilt each time. The target's page picks the A/B suffix.
                CommandSet cs = new CommandSetImpl();
                Page page = target.TargetPage;

                // This throws KeyNotFoundException if the command has no table entry.
                return errorType.Details(cs.GetDescription(command, page));
            }
        }

        public override ErrorItem Format()
        {
            // The address is formatted as two uppercase hex digits, so 26 becomes "0x1A".
            string address = string.Format("0x{0:X2}", Target.SlaveAddress);

            return new ErrorItem(address, Type.Signature, Details);
        }
    }
}
