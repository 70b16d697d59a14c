/*
 * Switches converters off over the bus following a delay list, reporting errors and the outcome
 * through callbacks.
 */
using Melmetix.Core.Entity;
using Melmetix.Core.Model;
using Melmetix.Core.Util;

namespace Melmetix.Core
{
	public interface ConverterDisabler
	{
		void Disable(EnableDelayList delayList, PMBusService pmbus, OnErrorAction onError, OnSuccessOrFailure onSuccessOrFailure);
	}
}
