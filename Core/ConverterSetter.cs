/*
 * Applies converter settings to a model over the bus and returns a DCDCConverterModel, reporting
 * errors and the outcome through callbacks.
 */
using Melmetix.Core.Entity;
using Melmetix.Core.Model;
using Melmetix.Core.Util;

namespace Melmetix.Core
{
	public interface ConverterSetter
	{
		DCDCConverterModel Configure(int slaveCount, DCDCConverterModel model, ConverterSettings settings, PMBusService pmbus, OnErrorAction onError, OnSuccessOrFailure onSuccessOrFailure);
	}
}
