/*
 * Fixed catalogue of the ConverterSettings values that can be read generically, each as a static
 * ConverterSettingField. Fields built with one name show that name; the others pair a short key
 * with a longer display name. TYPE turns the enum into its int and then a double, so it is always
 * Some. FREQUENCY maps the switching-frequency option to its Frequency and is none when no
 * frequency is set. The other fields pass the setting's option through unchanged.
 */
using System;

using Melmetix.Util;

namespace Melmetix.Core.Entity
{
	public class SupportedFields
	{
		//Output Type
		public static readonly ConverterSettingField TYPE = 
			new ConverterSettingField("Output Type", settings => Op.Some((double)(int)settings.Type));
		
		//Vout Setting Overrides
		public static readonly ConverterSettingField OVA = 
			new ConverterSettingField("OVA", settings => settings.SettingOVA);
		/// <summary>
		/// Built with one name, so "OVB" is both the key and the display text.
		/// </summary>
		public static readonly ConverterSettingField OVB = 
			new ConverterSettingField("OVB", settings => settings.SettingOVB);
		
		//Limit Overrides
		public static readonly ConverterSettingField FAULT_LEVEL_UVLO = 
			new ConverterSettingField("FAULT_UVLO", "Fault Level UVLO", settings => settings.SettingFaultLevelUVLO);
		/// <summary>
		/// Key and display text differ; both take part in equality, so changing either makes a
		/// different field.
		/// </summary>
		public static readonly ConverterSettingField FAULT_LEVEL_OVLO = 
			new ConverterSettingField("FAULT_OVLO", "Fault Level OVLO", settings => settings.SettingFaultLevelOVLO);
		public static readonly ConverterSettingField FAULT_LEVEL_OTP = 
			new ConverterSettingField("FAULT_OTP", "Fault Level OTP", settings => settings.SettingFaultLevelOTP);
		/// <summary>
		/// The output protection limits use short display names, one per output, A and B.
		/// </summary>
		public static readonly ConverterSettingField FAULT_LEVEL_OVPA = 
			new ConverterSettingField("FAULT_OVPA", "OVPA", settings => settings.SettingFaultLevelOVPA);
		public static readonly ConverterSettingField FAULT_LEVEL_OVPB = 
			new ConverterSettingField("FAULT_OVPB", "OVPB", settings => settings.SettingFaultLevelOVPB);
		public static readonly ConverterSettingField FAULT_LEVEL_OCPA = 
			new ConverterSettingField("FAULT_OCPA", "OCPA", settings => settings.SettingFaultLevelOCPA);
		public static readonly ConverterSettingField FAULT_LEVEL_OCPB = 
			new ConverterSettingField("FAULT_OCPB", "OCPB", settings => settings.SettingFaultLevelOCPB);
		/// <summary>
		/// The warning levels mirror the three fault levels above, with matching key and display
		/// patterns.
		/// </summary>
		public static readonly ConverterSettingField WARNING_LEVEL_UVLO = 
			new ConverterSettingField("WARNING_UVLO", "Warning Level UVLO", settings => settings.SettingWarningLevelUVLO);
		public static readonly ConverterSettingField WARNING_LEVEL_OVLO = 
			new ConverterSettingField("WARNING_OVLO", "Warning Level OVLO", settings => settings.SettingWarningLevelOVLO);
		public static readonly ConverterSettingField WARNING_LEVEL_OTP = 
			new ConverterSettingField("WARNING_OTP", "Warning Level OTP", settings => settings.SettingWarningLevelOTP);
		
		//Vout drop overrides
		public static readonly ConverterSettingField VOUT_DROOP = 
			new ConverterSettingField("VOUT_DROOP", settings => settings.VoutDroop);

		//Switching frequency overrides
		public static readonly ConverterSettingField FREQUENCY = 
			new ConverterSettingField("Switching Frequency", settings => settings.SwitchingFrequency.map(x => x.Frequency));
		
		
	}
}
