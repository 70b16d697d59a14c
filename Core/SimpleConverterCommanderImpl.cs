/*
 * Carries out two converter commands, restoring factory settings and clearing faults. Each builds
 * a list of deferred PMBus operations and hands it to PMBusService.Execute for the converter's
 * slave address. Both lists start by selecting the page and, if the converter is not marked
 * online, reading its device ID to update Online. The restore list then sends RESTORE_FACTORY
 * between two PRIVATE_PASSWORD writes and ends with the store command from the SettingsStore given
 * to the constructor. The fault list ends with CLEAR_FAULTS.
 */
using Melmetix.Core.Entity;
using Melmetix.Core.Model;
using Melmetix.Util;
using System;
using System.Collections.Generic;


namespace Melmetix.Core
{
    public class SimpleConverterCommanderImpl : SimpleConverterCommander
    {
        /// <summary>
        /// Decides whether the final restore step writes the user-store or the default-store
        /// command.
        /// </summary>
        private SettingsStore settingsStore;

        public SimpleConverterCommanderImpl(SettingsStore settingsStore)
        {
            this.settingsStore = settingsStore;
        }
        public void Restore(DCDCConverterModel model, PMBusService pmbus, OnErrorAction onError, OnSuccessOrFailure onSuccessOrFailure)
        {
            List<Func<Option<object>>> operations = CreateRestoreProcedure(model, pmbus, onError);
            Execute(model, pmbus, operations, onError, onSuccessOrFailure);
        }

        private void Execute(DCDCConverterModel model, PMBusService pmbus, List<Func<Option<object>>> operations, OnErrorAction onError, OnSuccessOrFailure onSuccessOrFailure)
        {
            // Calls get() on the slave address, so the converter must already have one.
            PMBusTarget target = PMBusTarget.create(model.Converter.SlaveAddress.get());
            pmbus.Execute(target, operations, onError, onSuccessOrFailure);
        }

        private List<Func<Option<object>>> CreateRestoreProcedure(DCDCConverterModel model, PMBusService pmbus, OnErrorAction onError)
        {
            DCDCConverter converter = model.Converter;
            byte slaveAddress = converter.SlaveAddress.get();
            PMBusTarget target = PMBusTarget.create(slaveAddress);

            // Each entry is a lambda, so nothing is sent while the list is built; the PMBus calls
            // happen only when PMBusService invokes the entries.
            List<Func<Option<object>>> operations = new List<Func<Option<Object>>>(){
                () =>  pmbus.SelectPage(target, onError),
                () =>{
                    // The device-ID read sets Online to true only when it returns a value; an
                    // empty read leaves Online false and makes the step's result empty. A
                    // converter that is already online skips the read, and the step returns
                    // Some(Nothing).
                    if(!converter.Online)
                    {
                        Option<string> deviceIdString = pmbus.readString(target, CommandWord.DEVICE_ID, onError);
                        converter.Online = !deviceIdString.isEmpty();
                        return deviceIdString.upcast();
                    }
                    return Option<Object>.Some(Nothing.instance());
                },
                () =>  pmbus.write(target, onError, CommandWord.PRIVATE_PASSWORD, "").upcast(),
                () =>  pmbus.write(target, onError, CommandWord.RESTORE_FACTORY).upcast(),
                () =>  pmbus.write(target, onError, CommandWord.PRIVATE_PASSWORD, "").upcast(),
                () =>  settingsStore.WriteSetCommand(pmbus, target, onError).upcast()
                };
            return operations;
        }

        public void ResetFault(DCDCConverterModel model, PMBusService pmbus, OnErrorAction onError, OnSuccessOrFailure onSuccessOrFailure)
        {
            List<Func<Option<Object>>> operations = CreateResetFaultProcedure(model, pmbus, onError);
            Execute(model, pmbus, operations, onError, onSuccessOrFailure);
        }

        private List<Func<Option<object>>> CreateResetFaultProcedure(DCDCConverterModel model, PMBusService pmbus, OnErrorAction onError)
        {
            DCDCConverter converter = model.Converter;
            byte slaveAddress = converter.SlaveAddress.get();
            PMBusTarget target = PMBusTarget.create(slaveAddress);

            List<Func<Option<Object>>> operations = new List<Func<Option<Object>>>(){
                () =>  pmbus.SelectPage(target, onError),
                () =>{
                    if(!converter.Online)
                    {
                        Option<string> deviceIdString = pmbus.readString(target, CommandWord.DEVICE_ID, onError);
                        converter.Online = !deviceIdString.isEmpty();
                        return deviceIdString.upcast();
                    }
                    return Option<Object>.Some(Nothing.instance());
                },
                () =>  pmbus.write(target, onError, CommandWord.CLEAR_FAULTS).upcast()};
            return operations;
        }
    }
}
