/*
 * Holds the four callbacks used while scanning for converters, and exposes them through read-only
 * properties. They cover a detection (a byte with its model type), an invalid detection (a byte),
 * completion, and failure (a message). The three-argument constructor supplies a no-op completion
 * callback.
 */
using System;

using Melmetix.Core.Entity;

namespace Melmetix.Core
{
	public class ConverterScanHandlerImpl : ConverterScanHandler
	{
		private Action <byte, ConverterModelType> onDetectAt;
		private Action <byte> onDetectInvalidAt;
		private Action onCompleted;
		private Action <String> onFailed;
		
		public ConverterScanHandlerImpl(Action <byte, ConverterModelType> onDetectAt, 
		                                 Action <byte> onDetectInvalidAt, 
		                                 Action <string> onFailed)
		{
			this.onDetectAt = onDetectAt;
			this.onDetectInvalidAt = onDetectInvalidAt;
			// A no-op rather than null, so OnCompletedHandler from this constructor can be invoked
			// without a null check.
			this.onCompleted = () => {};
			this.onFailed = onFailed;
		}
		
		public ConverterScanHandlerImpl(Action <byte, ConverterModelType> onDetectAt, 
		                                 Action <byte> onDetectInvalidAt, 
		                                 Action onCompleted,
		                                 Action <string> onFailed)
		{
			this.onDetectAt = onDetectAt;
			this.onDetectInvalidAt = onDetectInvalidAt;
			this.onCompleted = onCompleted;
			this.onFailed = onFailed;
		}
		
		public Action<byte, ConverterModelType> OnDetectHandler
		{
			get{ return onDetectAt;}
		}
		
		public Action<byte> OnDetectInvalidHandler
		{
			get{ return onDetectInvalidAt;}
		}
		
		public Action OnCompletedHandler
		{
			get{ return onCompleted;}
		}
		
		public Action<string> OnFailedHandler
		{
			get{ return onFailed;}
		}
	}
}
