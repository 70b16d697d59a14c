/*
 * A fluent builder for PMBusAdapterImpl that starts from the default command set, three retries
 * and the native I2C wrapper; each With call replaces one value and returns the builder for
 * chaining.
 */
namespace Melmetix.Core
{
    public class PMBusAdapterBuilder
    {
        CommandSet commandSet = new CommandSetImpl();
        int retry = 3;
        PMBusI2CWrapper pmbus = new PMBusI2CWrapperImpl();

        public PMBusAdapterBuilder WithCommandSet(CommandSet commandSet)
        {
            this.commandSet = commandSet;
            return this;
        }

        public PMBusAdapterBuilder WithRetryCount(int retry)
        {
            this.retry = retry;
            return this;
        }

        public PMBusAdapterBuilder WithPMBus(PMBusI2CWrapper pmbus)
        {
            this.pmbus = pmbus;
            return this;
        }

        public PMBusAdapter Build()
        {
            return new PMBusAdapterImpl(commandSet, retry, pmbus);
        }
    }
}
