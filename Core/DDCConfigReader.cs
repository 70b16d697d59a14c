/*
 * Reads DDC configurations from one slave address over the bus.
 */
using Melmetix.Core.Entity;
using Melmetix.Core.Model;

namespace Melmetix.Core
{
	public interface DDCConfigReader
	{
		DDCConfigurations read(PMBusService pmbus, byte slaveAddress, OnErrorAction onError);
	}
}
