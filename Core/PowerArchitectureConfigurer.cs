/*
 * Internal contract that applies an architecture configuration over PMBus with error and
 * completion callbacks, and refreshes a model from a configuration.
 */
using Melmetix.Core.Entity;
using Melmetix.Core.Model;

namespace Melmetix.Core
{
    internal interface PowerArchitectureConfigurer
    {
        void Configure(PowerArchitectureConfiguration config, PMBusService pmbus, OnErrorAction onError, OnSuccessOrFailure onSuccessOrFailure);

        void RefreshPowerArchitecture(PowerArchitectureConfiguration config, PowerConversionModel model);
    }
}
