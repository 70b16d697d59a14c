/*
 * Rule set for the LGA50D01DADJLPJ converter, built on the LGA50D rules. It appends narrower
 * output-voltage limits (0.6 to 3.3), overcurrent limits of 0 to 27 for both outputs, the B-output
 * voltage check wrapped by skipOutputB, and a check against seven supported switching frequencies
 * from 615 to 800. GetValidator wraps a freshly built set.
 */
using Melmetix.Core.Entity;
using Melmetix.Util;

namespace Melmetix.Core
{
    public class LGA50D01DADJLPJConverterSettingValidationRules {

        private const double MIN_VOUT = 0.6;
        private const double MAX_VOUT = 3.3;
        private const double MIN_OCP = 0.0;
        private const double MAX_OCP = 27.0;

        /// <summary>
        /// Public, and one instance serves both as a field rule and, wrapped by skipOutputB, as a
        /// whole-setting rule.
        /// </summary>
        public static readonly FieldValidationRule ovbValidation = ConverterSettingValidation.closedRange(SupportedFields.OVB, 0.6, 3.3, 2);
        public static readonly FieldValidationRule ocpBValidation = ConverterSettingValidation.closedRange(SupportedFields.FAULT_LEVEL_OCPB, 0.0, 27.0, 2);

        public static SupportedSwitchingFrequencies SUPPORTED_FREQUENCIES = new SupportedSwitchingFrequencies(new[] { 615.0, 640.0, 667.0, 696.0, 727.0, 762.0, 800.0 });
          
    public static ConverterSettingValidationRules GetValidationRules() {
            return LGA50DConverterSettingValidationRules.GetValidationRules().
            validateFieldBy(ConverterSettingValidation.closedRange(SupportedFields.OVA, MIN_VOUT, MAX_VOUT, 2), true).
            validateFieldBy(ovbValidation, true).
            validateFieldBy(ConverterSettingValidation.closedRange(SupportedFields.FAULT_LEVEL_OCPA, 0.0, MAX_OCP, 2), true).
            validateFieldBy(ocpBValidation, true).
            validateBy(ConverterSettingValidationRulesFactory.skipOutputB(ovbValidation)).
            validateFieldBy(ConverterSettingValidationRulesFactory.validateSwitchingFrequency(SupportedFields.FREQUENCY, SUPPORTED_FREQUENCIES.Frequencies), true);
        }

        public static ConverterSettingValidator GetValidator() {
            return new ConverterSettingValidatorImpl(GetValidationRules());
        }
    }
}
