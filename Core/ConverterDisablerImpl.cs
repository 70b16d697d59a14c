/*
 * Switches off every converter in an EnableDelayList. For each entry, in list order, it queues two
 * deferred steps: select that entry's page, then write IMMEDIATE_OFF. The whole list goes to
 * PMBusService.Execute in one call addressed to the first entry's target. The entries' Delay
 * values are not read here, so no waits are queued.
 */
namespace Melmetix.Core
{
    using System;
    using System.Collections.Generic;
    using Melmetix.Core.Entity;
    using Melmetix.Core.Model;
    using Melmetix.Core.Util;
    using Melmetix.Util;

    public class ConverterDisablerImpl : ConverterDisabler
    {
        public void Disable(EnableDelayList delayList, PMBusService pmbus, OnErrorAction onError, OnSuccessOrFailure onSuccessOrFailure)
        {
            // An empty list sends nothing and passes neither callback on.
            if (delayList.Delays.Count > 0)
            {
                var target = delayList.Delays[0].Target;

                List<Func<Option<object>>> procedure = CreateProcedure(delayList, pmbus, onError, onSuccessOrFailure);

                pmbus.Execute(target, procedure, onError, onSuccessOrFailure);
            }
        }

        private List<Func<Option<object>>> CreateProcedure(EnableDelayList delayList, PMBusService pmbus, OnErrorAction onError, OnSuccessOrFailure onSuccessOrFailure)
        {
            var procedure = new List<Func<Option<object>>>();
            var delayCount = delayList.Delays.Count;
            for (int i = 0; i < delayCount; i++)
            {
                List<Func<Option<object>>> procedureForDisable = CreateDisableProcedure(delayList.Delays[i].Target, pmbus, onError);
                procedure.AddRange(procedureForDisable);
            }

            return procedure;
        }

        private List<Func<Option<object>>> CreateDisableProcedure(PMBusTarget target, PMBusService pmbus, OnErrorAction onError)
        {
            // The lambdas capture target and pmbus. Nothing is sent until Execute invokes them, in
            // the order listed.
            var proceduralDisable = new List<Func<Option<object>>>()
            {
                () => pmbus.SelectPage(target, onError)
                , () => pmbus.writeConverterOperation(target, onError, ConverterOperation.IMMEDIATE_OFF).upcast()
            };

            return proceduralDisable;
        }
    }
}
