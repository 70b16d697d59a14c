/*
 * Rule set for the LGA50D converter, layered on the LGA80D rules. It appends UVLO ranges of 6.5 to
 * 14, an OVLO warning range of 14.5 to 15 and a fault range of 15.2 to 15.5, and overcurrent
 * limits of 0 to 35 for both outputs. It also adds output voltage limits of 0.6 to 5.2 and a
 * nine-value frequency list from 571 to 800. LGA50D01DADJLPJConverterSettingValidationRules starts
 * from this set.
 */
using Melmetix.Core.Entity;
using Melmetix.Util;

namespace Melmetix.Core
{
    public class LGA50DConverterSettingValidationRules {

        private const double MIN_VOUT = 0.6;
        private const double MAX_VOUT = 5.2;

        private const double MIN_UVLO = 6.5;
        private const double MAX_UVLO = 14;

        private const double MIN_OVLO_FAULT = 15.2;
        private const double MAX_OVLO_FAULT = 15.5;

        private const double MIN_OVLO_WARNING = 14.5;
        private const double MAX_OVLO_WARNING = 15;
        private const double MIN_OCP = 0.0;
        private const double MAX_OCP = 35.0;

        /// <summary>
        /// Shared by the field-level check and the skipOutputB-wrapped check below, so both use the
        /// same 0.6 to 5.2 limits.
        /// </summary>
        public static readonly FieldValidationRule ovbValidation = ConverterSettingValidation.closedRange(SupportedFields.OVB, 0.6, 5.2, 2);
        /// <summary>
        /// Likewise shared by a field check and a skipOutputB-wrapped check, so both apply the 0 to
        /// 35 limit.
        /// </summary>
        public static readonly FieldValidationRule ocpBValidation = ConverterSettingValidation.closedRange(SupportedFields.FAULT_LEVEL_OCPB, 0.0, 35.0, 2);

        public static SupportedSwitchingFrequencies SUPPORTED_FREQUENCIES = new SupportedSwitchingFrequencies(new[] { 571.0, 593.0, 615.0, 640.0, 667.0, 696.0, 727.0, 762.0, 800.0 });

        public static ConverterSettingValidationRules GetValidationRules() {
            // Each call rebuilds the LGA80D set first and appends to it, so edits there flow into
            // the starting point of this set.
            return LGA80DConverterSettingValidationRules.GetValidationRules().
                validateFieldBy(ConverterSettingValidation.closedRange(SupportedFields.WARNING_LEVEL_UVLO, MIN_UVLO, MAX_UVLO, 2), true).
                validateFieldBy(ConverterSettingValidation.closedRange(SupportedFields.FAULT_LEVEL_UVLO, MIN_UVLO, MAX_UVLO, 2), true).
                validateFieldBy(ConverterSettingValidation.closedRange(SupportedFields.WARNING_LEVEL_OVLO, MIN_OVLO_WARNING, MAX_OVLO_WARNING, 2), true).
                validateFieldBy(ConverterSettingValidation.closedRange(SupportedFields.FAULT_LEVEL_OVLO, MIN_OVLO_FAULT, MAX_OVLO_FAULT, 2), true).
                validateFieldBy(ConverterSettingValidation.closedRange(SupportedFields.FAULT_LEVEL_OCPA, 0.0, MAX_OCP, 2), true).
                validateFieldBy(ocpBValidation, true).
                validateBy(ConverterSettingValidationRulesFactory.skipOutputB(ocpBValidation)).
                validateFieldBy(ConverterSettingValidation.closedRange(SupportedFields.OVA, MIN_VOUT, MAX_VOUT, 2), true).
                validateFieldBy(ovbValidation, true).
                validateBy(ConverterSettingValidationRulesFactory.skipOutputB(ovbValidation)).
                validateFieldBy(ConverterSettingValidationRulesFactory.validateSwitchingFrequency(SupportedFields.FREQUENCY, SUPPORTED_FREQUENCIES.Frequencies), true);
        }

        public static ConverterSettingValidator GetValidator() {
            return new ConverterSettingValidatorImpl(GetValidationRules());
        }
    }
}
