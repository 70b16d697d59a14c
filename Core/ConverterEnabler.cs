/*
 * Internal counterpart of the disabler: switches converters on following a delay list, reporting
 * through callbacks.
 */
using Melmetix.Core.Entity;
using Melmetix.Core.Model;
using Melmetix.Core.Util;

namespace Melmetix.Core
{
	internal interface ConverterEnabler
	{
		void Enable(EnableDelayList delayList, PMBusService pmbus, OnErrorAction onError, OnSuccessOrFailure onSuccessOrFailure);
	}
}
