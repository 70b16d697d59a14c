/*
 * Callbacks for a bus scan: a found converter with its model type, an invalid address, completion,
 * and failure with a message.
 */
using Melmetix.Core.Entity;
using System;

namespace Melmetix.Core
{
	public interface ConverterScanHandler
	{
		Action<byte, ConverterModelType> OnDetectHandler { get; }
		Action<byte> OnDetectInvalidHandler { get; }
		Action OnCompletedHandler { get; }
		Action<string> OnFailedHandler { get; }
	}
}
