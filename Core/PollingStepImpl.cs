/*
 * Wraps one polling operation on a converter model and runs it through the PMBus service at that
 * converter's slave address, passing the error action along.
 */
using System;
using Melmetix.Util;
using Melmetix.Core.Model;

namespace Melmetix.Core
{
    public class PollingStepImpl : PollingStep
    {
        private Func<DCDCConverterModel, PMBusService, OnErrorAction, Option<object>> operation;

        public PollingStepImpl()
        {
            // The default operation does nothing and reports a result of Some(Nothing).
            this.operation = (DCDCConverterModel model, PMBusService service, OnErrorAction onError) =>
            {
                return Option<object>.Some(Nothing.instance());
            };
        }

        public PollingStepImpl(Func<DCDCConverterModel, PMBusService, OnErrorAction, Option<object>> operation)
        {
            this.operation = operation;
        }

        public void Poll(DCDCConverterModel model, PMBusService pmbus, OnErrorAction onError)
        {
            // The slave address must be defined, since get() is called before the operation runs.
            pmbus.Execute(model.Converter.SlaveAddress.get(), () => 
            {
                return operation.Invoke(model, pmbus, onError);
            }, onError);
        }
    }
}
