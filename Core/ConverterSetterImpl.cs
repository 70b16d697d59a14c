/*
 * Builds an ordered list of PMBus steps that write a converter's settings and verify each one by
 * reading it back, then hands the list to pmbus.Execute for the converter's slave address. The
 * steps run in this order: select the page-less target, read DEVICE_ID if the converter is
 * offline, write the input and temperature limits, droop and frequency, select page 0 for the A
 * output values, then select page 1 for the B output values. After these come the extra steps from
 * ExtraConverterSetterProcedure, and a final reselect followed by the settings store's set
 * command. Each verified write of a stored setting copies the value onto model.Converter. The
 * write steps all use the page-less target, so the preceding SelectPage step decides which page a
 * value reaches, and reordering steps would send A or B values to the wrong page.
 */
using System.Collections.Generic;
using Melmetix.Core.Entity;
using Melmetix.Core.Model;

using Melmetix.Util;

namespace Melmetix.Core
{

	public class ConverterSetterImpl : ConverterSetter
	{
		
		/// <summary>
		/// Used only by the final WriteSetCommand step.
		/// </summary>
		private SettingsStore settingsStore;
		/// <summary>
		/// Multipliers applied to OVA and OVB to derive VOUT_MAX, the UV fault limit, the margins
		/// and POWER_GOOD_ON.
		/// </summary>
		private VoutFactors voutFactors = new VoutFactors();
		
		public ConverterSetterImpl(SettingsStore settingsStore)
		{
			this.settingsStore = settingsStore;
		}
		/// <summary>
		/// Returns the same model as soon as the procedure is handed to Execute; results reach the
		/// caller through onError and onSuccessOrFailure. The converter's SlaveAddress must be
		/// defined.
		/// </summary>
		public DCDCConverterModel Configure(int slaveCount, DCDCConverterModel model, ConverterSettings settings, PMBusService pmbus, OnErrorAction onError, OnSuccessOrFailure onSuccessOrFailure)
		{
			List<System.Func<Option<object>>> procedure = this.CreateConfigurationProcedure(slaveCount, model, settings, pmbus, onError);
			
			PMBusTarget target = PMBusTarget.create(model.Converter.SlaveAddress.get());
			
			pmbus.Execute(target, procedure, onError, onSuccessOrFailure);
			
			return model;
		}
		
		/// <summary>
		/// Each setting is read inside its step, so it is read when the step runs, not when the
		/// list is built. SettingOVA is the exception: it is also read here, at build time, for the
		/// extra procedure.
		/// </summary>
		private List<System.Func<Option<object>>> CreateConfigurationProcedure(int slaveCount, DCDCConverterModel model, ConverterSettings settings, PMBusService pmbus, OnErrorAction onError)
		{
			DCDCConverter converter = model.Converter;
			
			byte slaveAddress = converter.SlaveAddress.get();
			PMBusTarget target = PMBusTarget.create(slaveAddress);
			PMBusTarget page0 = PMBusTarget.create(slaveAddress, Page.PAGE_0);
			PMBusTarget page1 = PMBusTarget.create(slaveAddress, Page.PAGE_1);

			// The same comparer, built with 0.5, judges every read-back in this list.
			System.Func<object, object, bool> equal = EqualsDouble.equalsCheck(0.5);
			// Built now from slaveCount and OVA, and appended after the page 1 steps.
			List<System.Func<Option<object>>> extraProcedureForTargetDevice =
				(new ExtraConverterSetterProcedure(slaveCount, settings.SettingOVA.get()))
				.getProcedure(target, pmbus, onError);
			
			List<System.Func<Option<object>>> allConfigurationProcedure = new List<System.Func<Option<object>>>()
			{
				//Page 00
				() => { return pmbus.SelectPage(target, onError); },
				() => { 
					// DEVICE_ID is read only for an offline converter, and any returned string
					// marks it online. An online converter skips the read and yields
					// Some(Nothing), so the step still counts as done.
					if (!converter.Online)
					{
						Option<string> deviceId = pmbus.readString(target, CommandWord.DEVICE_ID, onError);
						converter.Online = !deviceId.isEmpty();
						return deviceId.upcast();
					}
					
					return Option<object>.Some(Nothing.instance());
				},
				() => 
				{ 
					double value = settings.SettingFaultLevelUVLO.get();
					// map runs only when the write is verified, so a failed step leaves the
					// converter field unchanged. The assigned value becomes the step's result.
					return pmbus.writeAndVerifyByReadBack(target, onError, CommandWord.VIN_UV_FAULT_LIMIT, value, equal)
                    .map<object>(delegate(Nothing nothing)
                    {
                    return converter.SettingFaultLevelUVLO = Option<double>.Some(value);
                    });
				},
				() => 
				{ 
					double value = settings.SettingWarningLevelUVLO.get();
					return pmbus.writeAndVerifyByReadBack(target, onError, CommandWord.VIN_UV_WARN_LIMIT, value, equal)
                    .map<object>(delegate(Nothing nothing)
                    {
                    return converter.SettingWarningLevelUVLO = Option<double>.Some(value);
                    });
				},
				() => 
				{ 
					double value = settings.SettingFaultLevelOVLO.get();
					return pmbus.writeAndVerifyByReadBack(target, onError, CommandWord.VIN_OV_FAULT_LIMIT, value, equal)
                    .map<object>(delegate(Nothing nothing)
                    {
                    	return converter.SettingFaultLevelOVLO = Option<double>.Some(value);
                    });
				},
				() => 
				{ 
					double value = settings.SettingWarningLevelOVLO.get();
					return pmbus.writeAndVerifyByReadBack(target, onError, CommandWord.VIN_OV_WARN_LIMIT, value, equal)
                    .map<object>(delegate(Nothing nothing)
                    {
                    	return converter.SettingWarningLevelOVLO = Option<double>.Some(value);
                    });
				},
				() => 
				{ 
					double value = settings.SettingFaultLevelOTP.get();
					return pmbus.writeAndVerifyByReadBack(target, onError, CommandWord.OT_FAULT_LIMIT, value, equal)
                    .map<object>(delegate(Nothing nothing)
                    {
                    	return converter.SettingFaultLevelOTP = Option<double>.Some(value);
                    });
				},
				() => 
				{ 
					double value = settings.SettingWarningLevelOTP.get();
					return pmbus.writeAndVerifyByReadBack(target, onError, CommandWord.OT_WARN_LIMIT, value, equal)
                    .map<object>(delegate(Nothing nothing)
                    {
                    	return converter.SettingWarningLevelOTP = Option<double>.Some(value);
                    });
				},
				() => 
				{ 
					double value = settings.VoutDroop.get();
					return pmbus.writeAndVerifyByReadBack(target, onError, CommandWord.VOUT_DROOP, value, equal)
                    .map<object>(delegate(Nothing nothing)
                    {
                    	return converter.VoutDroop = Option<double>.Some(value);
                    });
				},
				() => 
				{ 
					Option<SwitchingFrequency> frequency = settings.SwitchingFrequency;
					// Only the Frequency number is written, but the whole SwitchingFrequency
					// option is stored on the converter after verification.
					double value = frequency.get().Frequency;
					return pmbus.writeAndVerifyByReadBack(target, onError, CommandWord.FREQUENCY_SWITCH, value, equal)
                    .map<object>(delegate(Nothing nothing)
                    {
                    	return converter.SwitchingFrequency = frequency;
                    });
				},
				
				//Page 01
				() => { return pmbus.SelectPage(page0, onError); },
				() => 
				{ 
					double value = settings.SettingFaultLevelOVPA.get();
					return pmbus.writeAndVerifyByReadBack(target, onError, CommandWord.VOUT_OV_FAULT_LIMIT, value, equal) 
							.map<object>(delegate(Nothing nothing)
                    	{
                    		return converter.SettingFaultLevelOVPA = Option<double>.Some(value);
                    	});
				},
				() => 
				{ 
					double value = settings.SettingFaultLevelOCPA.get();
					return pmbus.writeAndVerifyByReadBack(target, onError, CommandWord.IOUT_AVG_OC_FAULT_LIMIT, value, equal)
                    .map<object>(delegate(Nothing nothing)
                    {
                    	return converter.SettingFaultLevelOCPA = Option<double>.Some(value);
                    });
				},
				() => {
					double value = settings.SettingOVA.get();
					// VOUT_COMMAND gets the OVA setpoint itself; the next five steps write OVA
					// scaled by a factor.
					return pmbus.writeAndVerifyByReadBack(target, onError, CommandWord.VOUT_COMMAND, value, equal)
					.map<object>(delegate(Nothing nothing)
                    {
                    	return converter.SettingOVA = Option<double>.Some(value);
                    });
				},
				() => 
				{ 
					// With OVA 12 and a voutMax factor of 1.1, 13.2 would be written. Derived
					// values are not stored on the converter.
					double value = settings.SettingOVA.get() * voutFactors.voutMax;
                    return pmbus.writeAndVerifyByReadBack(target, onError, CommandWord.VOUT_MAX, value, equal)
                    			.map<object>(delegate(Nothing nothing)
                    	{
                    		// Returns the Nothing unchanged, so the step succeeds without touching
                    		// the model.
                    		return nothing;
                    	});
				},
				() => { 
					double value = settings.SettingOVA.get() * voutFactors.uvFaultLimit;
					return pmbus.writeAndVerifyByReadBack(target, onError, CommandWord.VOUT_UV_FAULT_LIMIT, value, equal)
					.map<object>(delegate(Nothing nothing)
                    	{
                    		return nothing;
                    	});
				},
				() => {
					double value = settings.SettingOVA.get() * voutFactors.marginHigh;
					return pmbus.writeAndVerifyByReadBack(target, onError, CommandWord.VOUT_MARGIN_HIGH, value, equal)
					.map<object>(delegate(Nothing nothing)
                    	{
                    		return nothing;
                    	});
				},
				() => { 
					double value = settings.SettingOVA.get() * voutFactors.marginLow;
					return pmbus.writeAndVerifyByReadBack(target, onError, CommandWord.VOUT_MARGIN_LOW, value, equal)
					.map<object>(delegate(Nothing nothing)
                    	{
                    		return nothing;
                    	});
					},
				() => {
					double value = settings.SettingOVA.get() * voutFactors.powerGoodOn;
					return pmbus.writeAndVerifyByReadBack(target, onError, CommandWord.POWER_GOOD_ON, value, equal)
					.map<object>(delegate(Nothing nothing)
                    	{
                    		return nothing;
                    	});
				},
				
				//Page 02
				() => { return pmbus.SelectPage(page1, onError); },
				() => 
				{ 
					double value = settings.SettingFaultLevelOVPB.get();
					// Same command as the OVPA write, told apart only by the page selected before
					// it.
					return pmbus.writeAndVerifyByReadBack(target, onError, CommandWord.VOUT_OV_FAULT_LIMIT, value, equal)
					.map<object>(delegate(Nothing nothing)
                    	{
                    		return converter.SettingFaultLevelOVPB= Option<double>.Some(value);
                    	});
				},
				() => 
				{ 
					double value = settings.SettingFaultLevelOCPB.get();
					return pmbus.writeAndVerifyByReadBack(target, onError, CommandWord.IOUT_AVG_OC_FAULT_LIMIT, value, equal)
					.map<object>(delegate(Nothing nothing)
                    	{
                    		return converter.SettingFaultLevelOCPB= Option<double>.Some(value);
                    	});
				},
				() => {
					double value = settings.SettingOVB.get();
					return pmbus.writeAndVerifyByReadBack(target, onError, CommandWord.VOUT_COMMAND, value, equal)
					.map<object>(delegate(Nothing nothing)
                    	{
                    		return converter.SettingOVB = Option<double>.Some(value);
                    	});
				},
				() => {
					double value = settings.SettingOVB.get() * voutFactors.voutMax;
					return pmbus.writeAndVerifyByReadBack(target, onError, CommandWord.VOUT_MAX, value, equal)
					.map<object>(delegate(Nothing nothing)
                    	{
                    		return nothing;
                    	});
				},
				() => {
					double value = settings.SettingOVB.get() * voutFactors.uvFaultLimit;
					return pmbus.writeAndVerifyByReadBack(target, onError, CommandWord.VOUT_UV_FAULT_LIMIT, value, equal)
					.map<object>(delegate(Nothing nothing)
                    	{
                    		return nothing;
                    	});
				},
				() => {
					double value = settings.SettingOVB.get() * voutFactors.marginHigh;
					return pmbus.writeAndVerifyByReadBack(target, onError, CommandWord.VOUT_MARGIN_HIGH, value, equal)
					.map<object>(delegate(Nothing nothing)
                    	{
                    		return nothing;
                    	});
					},
				() => {
					double value = settings.SettingOVB.get() * voutFactors.marginLow;
					return pmbus.writeAndVerifyByReadBack(target, onError, CommandWord.VOUT_MARGIN_LOW, value, equal)
					.map<object>(delegate(Nothing nothing)
                    	{
                    		return nothing;
                    	});
					},
				() => {
					double value = settings.SettingOVB.get() * voutFactors.powerGoodOn;
					return pmbus.writeAndVerifyByReadBack(target, onError, CommandWord.POWER_GOOD_ON, value, equal)
					.map<object>(delegate(Nothing nothing)
                    	{
                    		return nothing;
                    	});
				}
			};
			
			// Reselects the page-less target after the page 1 and extra steps, before the set
			// command is sent.
			List<System.Func<Option<object>>> additionalConvListConfigurationProcedure = new List<System.Func<Option<object>>>()
			{
				//Page 00
				() => { return pmbus.SelectPage(target, onError); },
				() => {return settingsStore.WriteSetCommand(pmbus, target, onError).upcast();}
			};
			
			// Final order: main steps, then extra device steps, then the store's set command,
			// which runs last.
			allConfigurationProcedure.AddRange(extraProcedureForTargetDevice);
			allConfigurationProcedure.AddRange(additionalConvListConfigurationProcedure);
			
			return allConfigurationProcedure;
		}
	}
}
