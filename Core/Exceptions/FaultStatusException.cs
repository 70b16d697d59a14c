using System;

namespace Melmetix.Core.Exceptions
{
    /// <summary>
    /// Thrown when a converter is in Fault Status.
    /// </summary>
    public class FaultStatusException : ConverterException
    {
        /// <summary>
        /// Kept as raw text and formatted through Type only when Details is read.
        /// </summary>
        private string details;

        /// <summary>
        /// Creates a new instance of FaultStatusException
        /// </summary>
        /// <param name="target">PMBus target of converter whom triggered the exception</param>
        /// <param name="command">Last PMBus command send to the target</param>
        /// <param name="details">More details about the fault</param>
        public FaultStatusException(Entity.PMBusTarget target, CommandWord command, string details)
            : base(Entity.ErrorType.FAULT, target, command)
        {
            this.details = details;
        }

        /// <summary>
        /// Details of the fault status
        /// </summary>
        public override string Details
        {
            // Type is the error type this exception was built with. The base constructor receives
            // FAULT.
            get { return Type.Details(details); }
        }
    }
}
