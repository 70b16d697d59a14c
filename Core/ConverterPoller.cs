/*
 * Builds polling procedures for one slave address: online check, full, static, real-time or
 * settings.
 */
using Melmetix.Core.Model;

namespace Melmetix.Core
{
	public interface ConverterPoller
	{
		PollingProcedure GetCheckOnlinePollingProcedure(byte slaveAddress);
		PollingProcedure GetFullPollingProcedure(byte slaveAddress);
		PollingProcedure GetStaticPollingProcedure(byte slaveAddress);
		PollingProcedure GetRealTimePollingProcedure(byte slaveAddress);
		PollingProcedure GetSettingsPollingProcedure(byte slaveAddress);
	}
}
