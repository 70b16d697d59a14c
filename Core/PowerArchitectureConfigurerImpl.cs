/*
 * Writes a power architecture to the converters over PMBus and mirrors it into the in-memory
 * converter model. Configure builds one flat list of deferred steps, a fixed sequence per
 * converter in configuration order, and hands it to pmbus.Execute with the first converter's
 * address as target. Building the list only creates closures; the bus is used only when Execute
 * invokes them. RefreshPowerArchitecture copies each converter's rail settings onto the
 * DCDCConverter found at the same address.
 */
using Melmetix.Core.Entity;
using Melmetix.Core.Model;
using Melmetix.Util;
using System;
using System.Collections.Generic;

namespace Melmetix.Core
{

    /// <summary>
    ///     Sets values to multiple converters.
    ///     Implements error resolution.
    /// </summary> 
    public class PowerArchitectureConfigurerImpl : PowerArchitectureConfigurer
    {
        /// <summary>
        /// Supplies the step that each converter's sequence calls twice.
        /// </summary>
        private SettingsStore settingsStore;

        public PowerArchitectureConfigurerImpl(SettingsStore settingsStore)
        {
            this.settingsStore = settingsStore;
        }

        public void Configure(PowerArchitectureConfiguration config, PMBusService pmbus, OnErrorAction onError, OnSuccessOrFailure onSuccessOrFailure)
        {
            // The overall target is taken from the first converter, while each step uses its own
            // converter's address.
            PMBusTarget target = PMBusTarget.create(config[0].SlaveAddress);
            List<Func<Option<object>>> procedure = CreateProcedure(config, settingsStore, pmbus, onError, onSuccessOrFailure);
            // The error and completion callbacks go to Execute; the steps themselves receive only
            // onError.
            pmbus.Execute(target, procedure, onError, onSuccessOrFailure);
        }
        
        private List<Func<Option<object>>> CreateProcedure(PowerArchitectureConfiguration config, SettingsStore settingsStore, PMBusService pmbus, OnErrorAction onError, OnSuccessOrFailure onSuccessOrFailure)
        {
            List<Func<Option<object>>> procedure = new List<Func<Option<object>>>();
            int count = config.Count;

            for (int i = 0; i < count; ++i)
            {
                // Steps are appended converter by converter, so one converter's whole sequence
                // comes before the next converter's.
                List<Func<Option<object>>> converterFunctions = ConfigureConverterProcedure(config[i], settingsStore, pmbus, onError);
                procedure.AddRange(converterFunctions);
            }
            return procedure;
        }

        private List<Func<Option<object>>> ConfigureConverterProcedure(RailConverterConfiguration config, SettingsStore settingsStore, PMBusService pmbus, OnErrorAction onError)
        {
            PMBusTarget target = PMBusTarget.create(config.SlaveAddress);
            PMBusTarget target0 = PMBusTarget.create(config.SlaveAddress, Page.PAGE_0);
            PMBusTarget target1 = PMBusTarget.create(config.SlaveAddress, Page.PAGE_1);

            UserGlobalConfig configWithBothVsen0 = UserGlobalConfigWithBothVsen0(config);
            // The same rail id fills both id slots of the group, and one group is built for each
            // page.
            Func<int, DDCGroup> getDDCGroup = (int id) => new DDCGroup(true, id, true, id, false, 0);
            DDCGroup ddcGroupA = getDDCGroup(config.DDCConfigA.RailId);
            DDCGroup ddcGroupB = getDDCGroup(config.DDCConfigB.RailId);

            // Per converter: on the base target, write the password, restore factory settings,
            // write the password again and store; on page 0, write DDC A and its group with
            // read-back check; on page 1 do the same for DDC B; back on the base target, write the
            // global config and store again. Each write result is upcast so that all steps share
            // one type.
            return new List<Func<Option<object>>>() {
                () => pmbus.SelectPage(target, onError),
                () => pmbus.write(target, onError, CommandWord.PRIVATE_PASSWORD, "").upcast(),
                () => pmbus.write(target, onError, CommandWord.RESTORE_FACTORY).upcast(),
                () => pmbus.write(target, onError, CommandWord.PRIVATE_PASSWORD, "").upcast(),
                () => settingsStore.WriteSetCommand(pmbus, target, onError).upcast(),

                () => pmbus.SelectPage(target0, onError),
                () => pmbus.writeDDCConfig(target0, onError, config.DDCConfigA).upcast(),
                () => pmbus.writeAndVerifyByReadBack(target0, onError, CommandWord.DDC_GROUP, ddcGroupA).upcast(),

                () => pmbus.SelectPage(target1, onError),
                () => pmbus.writeDDCConfig(target1, onError, config.DDCConfigB).upcast(),
                () => pmbus.writeAndVerifyByReadBack(target1, onError, CommandWord.DDC_GROUP, ddcGroupB).upcast(),

                () => pmbus.SelectPage(target, onError),
                () => pmbus.writeUserGlobalConfig(target, onError, configWithBothVsen0).upcast(),
                () => settingsStore.WriteSetCommand(pmbus, target, onError).upcast()
            };
        }
      
        private UserGlobalConfig UserGlobalConfigWithBothVsen0(RailConverterConfiguration config)
        {
            // VSense is set on the value returned by Clone, not on the configuration's own
            // UserGlobalConfig, so the configuration passed in is not altered.
            UserGlobalConfig vsen0 = config.UserGlobalConfig.Clone();
            vsen0.VSense = VsenseSelect.BOTH_USES_VSEN0;
            return vsen0;
        }
        

        /// <summary> 
        ///     Updates converter models of the PowerConversionModel with the config
        /// </summary> 
        public void RefreshPowerArchitecture(PowerArchitectureConfiguration config, PowerConversionModel model)
        {
            int count = config.Count;

            for (int i = 0; i < count; ++i)
            {
                RailConverterConfiguration railConfig = config[i];
                // Configuration entries with no model converter at their address are skipped
                // silently.
                Option<DCDCConverterModel> converter = model.ConverterAtAddress(railConfig.SlaveAddress);
                if (converter.isDefined())
                {
                    RefreshConverterRail(railConfig, converter.get());
                }
            }
        }

        private void RefreshConverterRail(RailConverterConfiguration railConfig, DCDCConverterModel converter)
        {
            DCDCConverter my = converter.Converter;
            
            // The output type is derived from both DDC sides together with the global config, and
            // the phases and global config are then stored as Some values.
            my.OutputType = OutputTypeDetector.Detect(railConfig.DDCConfigA, railConfig.DDCConfigB, railConfig.UserGlobalConfig);
            my.UserGlobalConfiguration = Op.Some(railConfig.UserGlobalConfig);
            my.PhaseA = RailPhase.FromDDCConfig(Op.Some(railConfig.DDCConfigA));
            my.PhaseB = RailPhase.FromDDCConfig(Op.Some(railConfig.DDCConfigB));
        }
    }
}
