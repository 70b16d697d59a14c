using System;
using Capgemini.CommonObjectUtils;

namespace Melmetix.Core.Entity
{
	/// <summary>
	/// Represent an error type with a signature and a description format.
	/// The signature is to be presented inside the GUI, whereas the format 
	/// is for displaying in the log, status widget, and tooltip. 
	/// </summary>
	public class ErrorType : IEquatable<ErrorType>
	{
		#region Public Constants
		/// <summary>
		/// For any unspecific error e.g. unknown exception in the Core API.
		/// </summary>
		public static readonly ErrorType GENERAL = new ErrorType("General", "{0}");

		/// <summary>
		/// Il. Query.
		/// </summary>
		public static readonly ErrorType QUERY = new ErrorType("Failed Query", "{0}");

		/// <summary>
		/// Il. Command.
		/// </summary>
		public static readonly ErrorType COMMAND = new ErrorType("Failed Command", "{0}");

		/// <summary>
		/// Too many retries to read/write GPIO.
		/// </summary>
        public static readonly ErrorType TOO_MANY_RETRIES = new ErrorType("Too Many Retries", "Failed to read/ write {0}");

		/// <summary>
		/// A converter has gone offline or lost connection during a command.
		/// </summary>
        public static readonly ErrorType CONVERTER_OFFLINE = new ErrorType("Offline", "Converter at 0x{0:X2} has become offline");

		/// <summary>
		/// Converter in fault during a command.
		/// </summary>
		public static readonly ErrorType FAULT = new ErrorType("Fault Status", "Fault status found for {0}");
		#endregion

		#region Private Fields
		private readonly string signature;
		private readonly string format;
		#endregion

		#region Constructor
		/// <summary>
		/// Private, so the static fields above are the only instances. Callers compare against them
		/// or use Equals; they cannot add new types.
		/// </summary>
		private ErrorType(string signature, string format)
		{
			this.signature = signature;
			this.format = format;
		}
		#endregion

		#region Public Properties

		/// <summary>
		/// Display Name to be showns on the GUI
		/// </summary>
		public string Signature
		{
			get { return signature; }
		}

		/// <summary>
		/// Returns the format for displaying on GUI, filling in the parameter to replace the {} receptacle inside the format.
		/// </summary>
		/// <param name="detailsParam">it must be a string describing an error type or an object</param>
		/// <returns>a formatted description of an error</returns>
		public string Details(object detailsParam)
		{
			// For CONVERTER_OFFLINE, "{0:X2}" gives two hex digits only for an integral argument,
			// e.g. 0x5A gives "Converter at 0x5A has become offline". A null argument fills the
			// placeholder with an empty string.
			return string.Format(format, detailsParam);
		}
		#endregion

		/// <summary>
		/// Equality is by value, on signature and format. Two types with the same pair count as
		/// equal even if they are different objects.
		/// </summary>
		public override bool Equals(object obj)
		{
			// The null and type checks here keep null and foreign objects away from the typed
			// overload, which reads other's fields directly.
			if (obj == null || !(obj is ErrorType))
			{
				return false;
			}
			return Equals(obj as ErrorType);
		}

		#region IEquatable<ErrorType>
		public bool Equals(ErrorType other)
		{
			return new EqualsBuilder()
					.Append(signature, other.signature)
					.Append(format, other.format)
					.IsEquals;
		}
		#endregion

		/// <summary>
		/// Built from the same two fields as Equals, so equal types share a hash code and work as
		/// dictionary keys.
		/// </summary>
		public override int GetHashCode()
		{
			return new HashCodeBuilder().Append(signature).Append(format).GetHashCode();
		}

		public override string ToString()
		{
			return new ToStringBuilder(this)
					.Append("Signature", signature)
					.Append("Format", format)
					.ToString();
		}
	}
}
