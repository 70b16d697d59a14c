/*
 * Holds one converter's settings as a mutable record: an output type plus fourteen optional
 * values, thirteen numeric and one switching frequency, each empty until set through its property.
 * A settings object is what validateAllSettings passes to each rule, and Clone or the copy
 * constructor give a separate holder with the same field values. Equality, hashing and the text
 * form each walk every field in turn, so a field added here must also be added to both
 * constructors, Equals, GetHashCode and ToString, or those members will silently ignore it.
 */
using Capgemini.CommonObjectUtils;
using Melmetix.Util;
using System;

namespace Melmetix.Core.Entity
{
    /// <summary>
    /// Setting data for a DC-DC convert
    /// </summary>
    public class ConverterSettings : IEquatable<ConverterSettings>
    {
        /// <summary>
        /// Starts as OutputType.NONE, which is the value that outputTypeValidation reports as an
        /// unconnected converter, so a fresh object describes no connected output until a type is
        /// set.
        /// </summary>
        private OutputType outputType;
        /// <summary>
        /// Each Option stays empty (None) until a value is entered, which lets the rules tell a
        /// missing entry from a zero; for example, validateBy answers "Please enter a value for
        /// ..." when its first field has no value instead of checking the second field.
        /// </summary>
        private Option<double> settingOVA;
        private Option<double> settingOVB;
        private Option<double> settingWarningLevelUVLO;
        private Option<double> settingWarningLevelOVLO;
        private Option<double> settingWarningLevelOTP;
        private Option<double> settingFaultLevelUVLO;
        private Option<double> settingFaultLevelOVLO;
        private Option<double> settingFaultLevelOTP;
        private Option<double> settingFaultLevelOVPA;
        private Option<double> settingFaultLevelOCPA;
        private Option<double> settingFaultLevelOVPB;
        private Option<double> settingFaultLevelOCPB;
        private Option<double> voutDroop;
        /// <summary>
        /// Kept as a SwitchingFrequency rather than a raw double; the frequency rule matches an
        /// entered number against the supported frequencies through HasSameFrequency and lists them
        /// in kHz when none matches.
        /// </summary>
        private Option<SwitchingFrequency> frequency;

        /// <summary>
        /// Builds the all-empty state: every optional value None and the type NONE, so nothing
        /// counts as entered yet.
        /// </summary>
        public ConverterSettings()
        {
            outputType = OutputType.NONE;
            settingOVA = Option<double>.None();
            settingOVB = Option<double>.None();
            settingWarningLevelUVLO = Option<double>.None();
            settingWarningLevelOVLO = Option<double>.None();
            settingWarningLevelOTP = Option<double>.None();
            settingFaultLevelUVLO = Option<double>.None();
            settingFaultLevelOVLO = Option<double>.None();
            settingFaultLevelOTP = Option<double>.None();
            settingFaultLevelOVPA = Option<double>.None();
            settingFaultLevelOCPA = Option<double>.None();
            settingFaultLevelOVPB = Option<double>.None();
            settingFaultLevelOCPB = Option<double>.None();
            voutDroop = Op.None<double>();
            frequency = Op.None<SwitchingFrequency>();
        }

        /// <summary>
        /// Copies each of the fifteen fields by assignment; because every setter replaces a whole
        /// field, later changes made through the setters of either object leave the other
        /// unchanged. Clone relies on this constructor.
        /// </summary>
        public ConverterSettings(ConverterSettings other)
        {
            outputType = other.outputType;
            settingOVA = other.settingOVA;
            settingOVB = other.settingOVB;
            settingWarningLevelUVLO = other.settingWarningLevelUVLO;
            settingWarningLevelOVLO = other.settingWarningLevelOVLO;
            settingWarningLevelOTP = other.settingWarningLevelOTP;
            settingFaultLevelUVLO = other.settingFaultLevelUVLO;
            settingFaultLevelOVLO = other.settingFaultLevelOVLO;
            settingFaultLevelOTP = other.settingFaultLevelOTP;
            settingFaultLevelOVPA = other.settingFaultLevelOVPA;
            settingFaultLevelOCPA = other.settingFaultLevelOCPA;
            settingFaultLevelOVPB = other.settingFaultLevelOVPB;
            settingFaultLevelOCPB = other.settingFaultLevelOCPB;
            voutDroop = other.voutDroop;
            frequency = other.frequency;
        }

        /// <summary>
        /// Unlike the other settings the type is never empty: it is stored directly rather than
        /// wrapped in an Option, and NONE plays the role of "not set".
        /// </summary>
        public OutputType Type { get { return outputType; } set { outputType = value; } }

        /// <summary>
        /// Setting of OVA
        /// </summary>
        public Option<double> SettingOVA { get { return settingOVA; } set { settingOVA = value;} }

        /// <summary>
        /// Setting of OVB
        /// </summary>
        public Option<double> SettingOVB { get { return settingOVB; } set { settingOVB = value; } }

        /// <summary>
        /// Setting of Warning Level under-voltage lockout (UVLO)
        /// </summary>
        public Option<double> SettingWarningLevelUVLO { get { return settingWarningLevelUVLO; } set { settingWarningLevelUVLO = value; } }

        /// <summary>
        /// Setting of Warning Level over-voltage lockout (OVLO)
        /// </summary>
        public Option<double> SettingWarningLevelOVLO { get { return settingWarningLevelOVLO; } set { settingWarningLevelOVLO = value; } }

        /// <summary>
        /// Setting of Warning Level over-temperature protection (OTP)
        /// </summary>
        public Option<double> SettingWarningLevelOTP { get { return settingWarningLevelOTP; } set { settingWarningLevelOTP = value; } }

        /// <summary>
        /// Setting of Fault Level under-voltage lockout (UVLO)
        /// </summary>
        public Option<double> SettingFaultLevelUVLO { get { return settingFaultLevelUVLO; } set { settingFaultLevelUVLO = value; } }

        /// <summary>
        /// Setting of Fault Level over-voltage lockout (OVLO)
        /// </summary>
        public Option<double> SettingFaultLevelOVLO { get { return settingFaultLevelOVLO; } set { settingFaultLevelOVLO = value; } }

        /// <summary>
        /// Setting of Fault Level over-temperature protection (OTP)
        /// </summary>
        public Option<double> SettingFaultLevelOTP { get { return settingFaultLevelOTP; } set { settingFaultLevelOTP = value; } }

        /// <summary>
        /// Setting of OVA or OVB over-voltage protection (OVP)
        /// </summary>
        public Option<double> SettingFaultLevelOVPA { get { return settingFaultLevelOVPA; } set { settingFaultLevelOVPA = value; } }

        /// <summary>
        /// Setting of OVB over-voltage protection (OVP)
        /// </summary>
        public Option<double> SettingFaultLevelOVPB { get { return settingFaultLevelOVPB; } set { settingFaultLevelOVPB = value; } }

        /// <summary>
        /// Setting of OCA over-current protection (OCP)
        /// </summary>
        public Option<double> SettingFaultLevelOCPA { get { return settingFaultLevelOCPA; } set { settingFaultLevelOCPA = value; } }

        /// <summary>
        /// Setting of OCB over-current protection (OCP)
        /// </summary>
        public Option<double> SettingFaultLevelOCPB { get { return settingFaultLevelOCPB; } set { settingFaultLevelOCPB = value; } }

        /// <summary>
        /// Voltage droop to adjust input current estimation
        /// </summary>
        public Option<double> VoutDroop { get { return voutDroop; } set { voutDroop = value; } }

        /// <summary>
        /// Switching frequency
        /// </summary>
        public Option<SwitchingFrequency> SwitchingFrequency { get { return frequency; } set { frequency = value; } }

        /// <summary>
        /// Equality of objects
        /// </summary>
        /// <param name="obj">The other object used for comparison</param>
        /// <returns>
        /// True if two objects are equal otherwise false
        /// </returns>
        public override bool Equals(Object obj)
        {
            // Any argument that is not a ConverterSettings, including null, gives false here
            // before the typed overload is reached.
            return obj is ConverterSettings && Equals((ConverterSettings)obj);
        }

        public bool Equals(ConverterSettings other)
        {
            // Compares every field: the thirteen numeric Options go through
            // Option<double>.EqualsFuncDouble instead of default equality, the type uses ==, and
            // the frequency uses the builder's default comparison. Fields are appended in a
            // different order from their declaration (OVPA, OVPB, then OCPA, OCPB), but all
            // fifteen are covered.
            return (new EqualsBuilder())
                .Append(outputType, other.Type, (x, y) => x == y)
                .Append(settingOVA, other.settingOVA, Option<double>.EqualsFuncDouble())
                .Append(settingOVB, other.settingOVB, Option<double>.EqualsFuncDouble())
                .Append(settingWarningLevelUVLO, other.settingWarningLevelUVLO, Option<double>.EqualsFuncDouble())
                .Append(settingWarningLevelOVLO, other.settingWarningLevelOVLO, Option<double>.EqualsFuncDouble())
                .Append(settingWarningLevelOTP, other.settingWarningLevelOTP, Option<double>.EqualsFuncDouble())
                .Append(settingFaultLevelUVLO, other.settingFaultLevelUVLO, Option<double>.EqualsFuncDouble())
                .Append(settingFaultLevelOVLO, other.settingFaultLevelOVLO, Option<double>.EqualsFuncDouble())
                .Append(settingFaultLevelOTP, other.settingFaultLevelOTP, Option<double>.EqualsFuncDouble())
                .Append(settingFaultLevelOVPA, other.settingFaultLevelOVPA, Option<double>.EqualsFuncDouble())
                .Append(settingFaultLevelOVPB, other.settingFaultLevelOVPB, Option<double>.EqualsFuncDouble())
                .Append(settingFaultLevelOCPA, other.settingFaultLevelOCPA, Option<double>.EqualsFuncDouble())
                .Append(settingFaultLevelOCPB, other.settingFaultLevelOCPB, Option<double>.EqualsFuncDouble())
                .Append(voutDroop, other.voutDroop, Option<double>.EqualsFuncDouble())
                .Append(frequency, other.frequency)
                .IsEquals;
        }

        public override int GetHashCode()
        {
            // Combines the same fifteen fields as Equals, in the same order, but hashes the Option
            // values directly rather than through the double comparison that Equals uses for them.
            return (new HashCodeBuilder())
                .Append(outputType)
                .Append(settingOVA)
                .Append(settingOVB)
                .Append(settingWarningLevelUVLO)
                .Append(settingWarningLevelOVLO)
                .Append(settingWarningLevelOTP)
                .Append(settingFaultLevelUVLO)
                .Append(settingFaultLevelOVLO)
                .Append(settingFaultLevelOTP)
                .Append(settingFaultLevelOVPA)
                .Append(settingFaultLevelOVPB)
                .Append(settingFaultLevelOCPA)
                .Append(settingFaultLevelOCPB)
                .Append(voutDroop)
                .Append(frequency)
                .GetHashCode();
        }

        public override String ToString()
        {
            // Labels each field in the output; most labels match the field names, while the last
            // two appear as VoutDroop and Switching Frequency.
            return (new ToStringBuilder(this))
                .Append("outputType", outputType)
                .Append("settingOVA", settingOVA)
                .Append("settingOVB", settingOVB)
                .Append("settingWarningLevelUVLO", settingWarningLevelUVLO)
                .Append("settingWarningLevelOVLO", settingWarningLevelOVLO)
                .Append("settingWarningLevelOTP", settingWarningLevelOTP)
                .Append("settingFaultLevelUVLO", settingFaultLevelUVLO)
                .Append("settingFaultLevelOVLO", settingFaultLevelOVLO)
                .Append("settingFaultLevelOTP", settingFaultLevelOTP)
                .Append("settingFaultLevelOVPA", settingFaultLevelOVPA)
                .Append("settingFaultLevelOVPB", settingFaultLevelOVPB)
                .Append("settingFaultLevelOCPA", settingFaultLevelOCPA)
                .Append("settingFaultLevelOCPB", settingFaultLevelOCPB)
                .Append("VoutDroop", voutDroop)
                .Append("Switching Frequency", frequency)
            .ToString();
        }

        public ConverterSettings Clone()
        {
            // Delegates to the copy constructor, so the clone carries the same fifteen field
            // values and later setter calls on either object leave the other unchanged.
            return new ConverterSettings(this);
        }
    }
}
