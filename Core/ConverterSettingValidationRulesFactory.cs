using Melmetix.Core.Entity;
using Melmetix.Util;
using System;

namespace Melmetix.Core
{
    /// <summary>
    /// This class creates a bunch of output specific validation rules
    /// </summary>
    public class ConverterSettingValidationRulesFactory
    {
        /// <summary>
        /// Default OV fault range is 100% to 130% of the reference field, inclusive.
        /// </summary>
        public const double MIN_OVP_FACTOR_PERCENT = 100;
        public const double MAX_OVP_FACTOR_PERCENT = 130;

        /// <summary>
        /// Check the equality of an output type with a double value
        /// </summary>
        public readonly static Func<double, OutputType, bool> equalsOutputType =
            (double x, OutputType t) => EqualsDouble.equals(x, (double)t, 0.5);

        /// <summary>
        /// Validating the OV fault level
        /// </summary>
        /// <param name="fieldOVP">The field of OVP</param>
        /// <param name="fieldOV">A reference field to validate the fault level</param>
        /// <param name="minPercent">The minimum percent with respect to the reference field</param>
        /// <param name="maxPercent">The maximum percent with respect to the reference field</param>
        public static ValidationRule ovFaultValidation(ConverterSettingField fieldOVP,
                                                       ConverterSettingField fieldOV,
                                                       double minPercent = MIN_OVP_FACTOR_PERCENT,
                                                       double maxPercent = MAX_OVP_FACTOR_PERCENT)
        {
            return ConverterSettingValidation.percentageRelativeOfAnotherField(fieldOVP, fieldOV, minPercent, maxPercent);
        }

        /// <summary>
        /// Check the equality of a switch frequency setting with a double value
        /// </summary>
        public static bool equalsSwitchingFrequency(double value, SwitchingFrequency frequency)
        {
            return frequency.HasSameFrequency(value);
        }

        /// <summary>
        /// Format a switch frequency setting to be a string
        /// </summary>
        public static string switchingFrequencyFormatter(SwitchingFrequency frequency)
        {
            // F0 prints no decimals, e.g. a frequency of 250 gives "250kHz".
            return string.Format("{0:F0}kHz", frequency.Frequency);
        }

        /// <summary>
        /// Validate the value of switching frequency setting
        /// </summary>
        /// <param name="field">The field of switching frequency</param>
        /// <param name="supported">The supported switching frequencies</param>
        public static FieldValidationRule validateSwitchingFrequency(ConverterSettingField field,
                                                                 SwitchingFrequency[] supported)
        {
            return ConverterSettingValidation.oneOf(field, supported,
                                                        equalsSwitchingFrequency, switchingFrequencyFormatter);
        }

        /// <summary>
        /// Rejects any settings while TYPE equals OutputType.NONE.
        /// </summary>
        public readonly static FieldValidationRule outputTypeValidation =
            new FieldValidationRule(SupportedFields.TYPE,
                value =>
                    equalsOutputType(value, OutputType.NONE) ?
                    Option<string>.Some("Cannot set settings for unconnected converter") :
                    Option<string>.None());

        /// <summary>
        /// Wraps a rule so it only applies when TYPE equals OutputType.TWO. For any other type the
        /// wrapped field is accepted, and a missing TYPE value fails.
        /// </summary>
        public readonly static Func<ValidationRule, ValidationRule> skipOutputB =
            (ValidationRule rule) =>
            {
                Func<double, bool> predicate = (double x) => !equalsOutputType(x, OutputType.TWO);
                return ConverterSettingValidation.skipValidationByOtherField(SupportedFields.TYPE, rule, predicate);
            };
    }
}
