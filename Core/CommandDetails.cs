namespace Melmetix.Core
{
    using System;
    using Melmetix.Core.Entity;

    /// <summary>
    /// Describes details for a single command, as per the command matrix.
    /// </summary>
    internal class CommandDetails
    {
        /// <summary>
        /// Expected byte-length for the command, as per the command matrix.
        /// </summary>
        public readonly ushort length;

        /// <summary>
        /// Determines whether the command is scoped per individual page, or applies to both pages
        /// </summary>
        public readonly bool isPageScoped;

        /// <summary>
        /// Represents a string description that formats the command with a page value, if requried.
        /// This is used for logging purposes.
        /// </summary>
        public readonly String description;

        /// <summary>
        /// Method for marshaling an object into a byte array representing the command body.
        /// </summary>
        public readonly Func<object, byte[]> marshaler;

        /// <summary>
        /// Method for reading the command body from a byte array, into an eligible object.
        /// </summary>
        public readonly Func<byte[], object> unmarshaler;

        /// <summary>
        /// Constructs a CommandDetails object.
        /// </summary>
        /// <param name="length">Expected byte-length for the command, as per the command matrix.</param>
        /// <param name="isPageScoped">Determines whether the command is scoped per individual page, or applies to both pages</param>
        /// <param name="description">Represents a string description that formats the command with a page value, if requried.</param>
        /// <param name="marshaler">Method for marshaling an object into a byte array representing the command body.</param>
        /// <param name="unmarshaler">Method for reading the command body from a byte array, into an eligible object.</param>
        public CommandDetails(ushort length, bool isPageScoped, String description,
            Func<object, byte[]> marshaler, Func<byte[], object> unmarshaler)
        {
            // Nothing here checks the arguments. A null marshaler or unmarshaler only fails when
            // CommandSetImpl calls it, and there the exception is logged and wrapped. Nothing in
            // CommandSetImpl compares the marshaler's output with length either; GetLength only
            // reports the stored value.
            this.length = length;
            this.isPageScoped = isPageScoped;
            // Any "{0}" in the description is replaced through String.Format with the page suffix.
            // A description without "{0}" reads the same for every page.
            this.description = description;
            this.marshaler = marshaler;
            this.unmarshaler = unmarshaler;
        }
    }
}
