/*
 * Turns on the converters in an EnableDelayList in list order, spaced by their Delay values. Each
 * entry adds an optional sleep step, then a page select and a NORMINAL_ON operation write. The
 * whole sequence goes to PMBusService.Execute in one call addressed to the first entry's target.
 * Delays are offsets from the start of the sequence, not gaps between entries.
 */
namespace Melmetix.Core
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using Melmetix.Core.Entity;
    using Melmetix.Core.Model;
    using Melmetix.Core.Util;
    using Melmetix.Util;

    /// <summary>
    /// Implementation of <link> ConverterEnabler </link> interface.
    /// </summary>
    public class ConverterEnablerImpl : ConverterEnabler
    {
        /// <summary>
        /// Enable converters based on user specified delay profiles.
        /// </summary>
        /// <param name="delayList"></param>
        /// <param name="pmbus"></param>
        /// <param name="onError"></param>
        /// <param name="onSuccessOrFailure"></param>
        public void Enable(EnableDelayList delayList, PMBusService pmbus, OnErrorAction onError, OnSuccessOrFailure onSuccessOrFailure)
        {
            // With no entries nothing is built or sent, and neither callback is passed on.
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
            int delayCount = delayList.Delays.Count;
            // Because this starts at 0, the first entry waits its full Delay before it is enabled.
            int lastDelay = 0;

            for (int i = 0; i < delayCount; i++)
            {
                EnableDelay delay = delayList.Delays[i];
                int currentDelay = delay.Delay;
                List<Func<Option<object>>> procedureWait = WaitNext(lastDelay, currentDelay);
                lastDelay = currentDelay;
                List<Func<Option<object>>> procedureForEnable = CreateEnableProcedure(delay, pmbus, onError);
                procedure.AddRange(procedureWait);
                procedure.AddRange(procedureForEnable);
            }

            return procedure;
        }

        private List<Func<Option<object>>> WaitNext(int lastDelay, int currentDelay)
        {
            // Delays 0, 100 and 250 give no sleep, then 100 ms, then 150 ms. A delay at or below
            // the previous one gives no sleep, yet lastDelay still moves to it: delays 200, 100
            // and 300 sleep 200, 0 and 200 ms.
            var wait = currentDelay - lastDelay;
            var waitProcedure = new List<Func<Option<object>>>();
            if (wait > 0)
            {
                waitProcedure.Add(() =>
                {
                    // Blocks whichever thread runs the procedure, for the given milliseconds. It
                    // then returns Some(Nothing) to fit the step signature.
                    Thread.Sleep(wait);
                    return Option<object>.Some(Nothing.instance());
                });
            }

            return waitProcedure;
        }

        private List<Func<Option<object>>> CreateEnableProcedure(EnableDelay delay, PMBusService pmbus, OnErrorAction onError)
        {
            var target = delay.Target;
            var proceduralEnable = new List<Func<Option<object>>>()
            {
                () => pmbus.SelectPage(target, onError)
                , () => pmbus.writeConverterOperation(target, onError, ConverterOperation.NORMINAL_ON).upcast()
            };

            return proceduralEnable;
        }
    }
}
