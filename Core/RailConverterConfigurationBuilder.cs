/*
 * Collects the parts of a RailConverterConfiguration through chained calls and assembles them in
 * Create. The address, model type and the two DDCConfig values are stored directly. The
 * monitoring, voltage-sense, SMBus-timeout and sync settings are passed on to an inner
 * UserGlobalConfigBuilder, which Create finishes. Fields that are never set keep their default
 * values when Create runs.
 */
using Melmetix.Core.Entity;

namespace Melmetix.Core
{
    public class RailConverterConfigurationBuilder
    {
        private byte slaveAddress;
        private ConverterModelType modelType;
        private DDCConfig ddcConfigA;
        private DDCConfig ddcConfigB;
        /// <summary>
        /// Each forwarding method stores the builder that the inner call returns, so the chain
        /// works whether that builder changes itself or returns a new one.
        /// </summary>
        private UserGlobalConfigBuilder userGlobalConfigBuilder = new UserGlobalConfigBuilder();

        public RailConverterConfigurationBuilder SlaveAddress(byte slaveAddress, ConverterModelType modelType)
        {
            this.slaveAddress = slaveAddress; 
            this.modelType = modelType;
            return this;
        }
        public RailConverterConfigurationBuilder DDCConfigA(int phaseId, int railId, int phasesInRail)
        {
            this.ddcConfigA = new DDCConfig(phaseId , railId, phasesInRail);
            return this;
        }
        public RailConverterConfigurationBuilder DDCConfigB(int phaseId, int railId, int phasesInRail)
        {
            this.ddcConfigB = new DDCConfig(phaseId , railId, phasesInRail);
            return this;
        }
        public RailConverterConfigurationBuilder MonConfig(VmonTmonConfig monConfig)
        {
            userGlobalConfigBuilder = userGlobalConfigBuilder.MonConfig(monConfig);
            return this;
        }
        public RailConverterConfigurationBuilder Vsense(VsenseSelect vsense)
        {
            userGlobalConfigBuilder = userGlobalConfigBuilder.Vsense(vsense);
            return this;
        }
        public RailConverterConfigurationBuilder DisableSmbusTimeouts(bool disableSmbusTimeouts)
        {
            userGlobalConfigBuilder = userGlobalConfigBuilder.DisableSmbusTimeouts(disableSmbusTimeouts);
            return this;
        }
        public RailConverterConfigurationBuilder Sync(SyncIoControl syncIoControl)
        {
            userGlobalConfigBuilder = userGlobalConfigBuilder.Sync(syncIoControl);
            return this;
        }

        /// <summary>
        /// Can be called more than once; each call passes the current field values and calls
        /// userGlobalConfigBuilder.Create again.
        /// </summary>
        public RailConverterConfiguration Create()
        {
            return new RailConverterConfiguration(
                slaveAddress,
                modelType,
                ddcConfigA,
                ddcConfigB,
                userGlobalConfigBuilder.Create());
        }
    }
}
