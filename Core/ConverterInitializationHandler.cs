/*
 * Callbacks for converter initialization: one per polled slave address, one at completion.
 */
using System;

namespace Melmetix.Core
{
	public interface ConverterInitializationHandler
	{
		Action<byte> OnConverterPolledHandler { get; }
		Action OnCompletedHandler { get; }
	}
}
