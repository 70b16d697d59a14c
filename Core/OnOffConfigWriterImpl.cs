/*
 * Sets a target's on/off control by building a two-step procedure, page selection and then the
 * on/off config write, and handing it to the PMBus service to run with the caller's error and
 * completion callbacks.
 */
using System;
using System.Collections.Generic;
using Melmetix.Core.Entity;
using Melmetix.Util;

namespace Melmetix.Core
{
    public class OnOffConfigWriterImpl : OnOffConfigWriter
    {
        public void SetOnOffConfig(
            bool byPinOnly,
            PMBusTarget target,
            PMBusService pmbus,
            OnErrorAction onError,
            OnSuccessOrFailure onSuccessOrFailure)
        {
            List<Func<Option<object>>> procedure = CreateProcedure(byPinOnly, target, pmbus, onError);
            pmbus.Execute(target, procedure, onError, onSuccessOrFailure);
        }


        private List<Func<Option<object>>> CreateProcedure(bool byPinOnly, PMBusTarget target, PMBusService pmbus, OnErrorAction onError)
        {
            return new List<Func<Option<object>>>
            {
                () => pmbus.SelectPage(target, onError),
                delegate
                {
                    // True selects pin-only control and false selects command-only; the off mode
                    // always stays at its immediate-off default.
                    OnOffControl control = byPinOnly ? OnOffControl.PIN_ONLY : OnOffControl.COMMAND_ONLY;
                    return pmbus.writeOnOffConfig(target, onError, new OnOffConfig(control)).upcast();
                }
            };
        }
    }
}
