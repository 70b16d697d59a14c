using Melmetix.Core.Entity;
using Melmetix.Core.Model;

namespace Melmetix.Core.Exceptions
{
	/// <summary>
	/// Represent an error raised not for a particular LGA-80D converter.
	/// This should rarely happen, most likely to occur when an unknown issue occurs
	/// within the Core API, yet the error must be presented in the status bar with a
	/// formatted message.
	/// </summary>
	/// <remarks>It's up to the caller to determine and pass the message in explaining this issue</remarks>
	public class GeneralLGA80DException : LGA80DException
	{
		/// <summary>
		/// Initializes a basic instance of the GeneralLGA80DException exception type with a message
		/// </summary>
		/// <param name="details">a message describing the issue to be displayed in the log</param>
		public GeneralLGA80DException(string details) : base(details)
		{
		}

		/// <summary>
		/// Compose an ErrorItem suitable for displaying on the Log, including
		/// a timesamp, the device responsible (slave address in hexaddecimal),
		/// the type of error (General), and message to describe the error.
		/// </summary>
		/// <returns>an error item object containing a formatted message</returns>
		public override ErrorItem Format()
		{
			// The first argument stays empty because this error is not tied to a particular
			// converter's slave address. The General signature is used in place of a
			// device-specific one.
			return new ErrorItem("", ErrorType.GENERAL.Signature, Message);
		}
	}
}
