/*
 * Base rule set for the LGA80D converter; the LGA50D set, and through it the LGA50D01DADJLPJ set,
 * start from it. It checks the output type, UVLO, OVLO and OTP levels, OVPA against OVA and OVPB
 * against OVB, and overcurrent limits that depend on output voltage. It also checks the output
 * voltages, droop, and one of 21 switching frequencies from 400 to 800.
 */
using System;
using Melmetix.Core.Entity;
using Melmetix.Util;

namespace Melmetix.Core
{
    public class LGA80DConverterSettingValidationRules {

        private const double MIN_VOUT = 0.6;
        private const double MAX_VOUT = 5.2;

        /// <summary>
        /// Shared by the warning and fault UVLO range checks, so both levels get 6.0 to 14.0.
        /// </summary>
        private const double MIN_UVLO = 6.0;
        private const double MAX_UVLO = 14.0;

        /// <summary>
        /// The OVLO fault window (14.2 to 14.5) and the warning window (13.5 to 14.0) don't
        /// overlap.
        /// </summary>
        private const double MIN_OVLO_FAULT = 14.2;
        private const double MAX_OVLO_FAULT = 14.5;
      
        private const double MIN_OVLO_WARNING = 13.5;
        private const double MAX_OVLO_WARNING = 14.0;

        /// <summary>
        /// Used for both the OTP warning and fault range checks.
        /// </summary>
        private const double MIN_TEMPERATURE = 0.0;
        private const double MAX_TEMPERATURE = 125.0;
        private const double MIN_OCP = 0.0;
        private const double MAX_OCP_OV_BOUNDARY = 1.8;
        private const double MAX_OCP_SMALL_OV = 45.0;
        private const double MAX_OCP_LARGE_OV = 35.0;

        private const double MIN_VOUT_DROOP = 0.0;
        private const double MAX_VOUT_DROOP = 40.0;

        /// <summary>
        /// One instance serves both the field check and the skipOutputB-wrapped check in the rule
        /// chain.
        /// </summary>
        public static readonly FieldValidationRule ovbValidation = ConverterSettingValidation.closedRange(SupportedFields.OVB, 0.6, 5.2, 2);

        /// <summary>
        /// The overcurrent limit depends on the paired output voltage: 1.8 or below allows up to
        /// 45, and above 1.8 allows up to 35. For example, OVA 1.2 gives 45, OVA exactly 1.8 still
        /// gives 45, and OVA 3.3 gives 35.
        /// </summary>
        public static readonly Func<double, double> ocpUpperBound = value => (value <= 1.8 ? 45.0 : 35.0);
        /// <summary>
        /// Uses the same 1.8 split as ocpUpperBound, so the hint names the band that set the limit,
        /// e.g. output voltage &gt; 1.80 for OVA 3.3, with 1.8 formatted to two decimals.
        /// </summary>
        public static readonly Func<double, string> ocpUpperBoundHint = value => (value <= 1.8 ? String.Format("output voltage <= {0:F2}", 1.8) : String.Format("output voltage > {0:F2}", 1.8));

        /// <summary>
        /// 21 frequencies from 400 to 800; the LGA50D and LGA50D01DADJLPJ lists are subsets of this
        /// one.
        /// </summary>
        public static SupportedSwitchingFrequencies SUPPORTED_FREQUENCIES = new SupportedSwitchingFrequencies(new[] { 400.0, 410.0, 421.0, 432.0, 444.0, 457.0, 471.0, 485.0, 500.0, 516.0, 533.0, 552.0, 571.0, 593.0, 615.0, 640.0, 667.0, 696.0, 727.0, 762.0, 800.0 });
        public static ConverterSettingValidationRules GetValidationRules() {
            // Starts from an empty ConverterSettingValidationRules and appends every rule in the
            // order written. UVLO, OVLO and OTP each get two range checks followed by an ordering
            // rule between fault and warning levels; the argument order differs, with UVLO naming
            // fault first and OVLO and OTP naming warning first. Output B checks are wrapped by
            // skipOutputB. The last rule orders the UVLO warning against the OVLO warning.
            return new ConverterSettingValidationRules().
                validateBy(ConverterSettingValidationRulesFactory.outputTypeValidation).
                validateFieldBy(ConverterSettingValidation.closedRange(SupportedFields.WARNING_LEVEL_UVLO, MIN_UVLO, MAX_UVLO, 2), true).
                validateFieldBy(ConverterSettingValidation.closedRange(SupportedFields.FAULT_LEVEL_UVLO, MIN_UVLO, MAX_UVLO, 2), true).
                validateBy(ConverterSettingValidation.inValueOrder(SupportedFields.FAULT_LEVEL_UVLO, SupportedFields.WARNING_LEVEL_UVLO)).
                validateFieldBy(ConverterSettingValidation.closedRange(SupportedFields.WARNING_LEVEL_OVLO, MIN_OVLO_WARNING, MAX_OVLO_WARNING, 2), true).
                validateFieldBy(ConverterSettingValidation.closedRange(SupportedFields.FAULT_LEVEL_OVLO, MIN_OVLO_FAULT, MAX_OVLO_FAULT, 2), true).
                validateBy(ConverterSettingValidation.inValueOrder(SupportedFields.WARNING_LEVEL_OVLO, SupportedFields.FAULT_LEVEL_OVLO))
                .validateFieldBy(ConverterSettingValidation.closedRange(SupportedFields.WARNING_LEVEL_OTP, MIN_TEMPERATURE, MAX_TEMPERATURE, 2), true).
                validateFieldBy(ConverterSettingValidation.closedRange(SupportedFields.FAULT_LEVEL_OTP, MIN_TEMPERATURE, MAX_TEMPERATURE, 2), true).
                validateBy(ConverterSettingValidation.inValueOrder(SupportedFields.WARNING_LEVEL_OTP, SupportedFields.FAULT_LEVEL_OTP)).

                validateBy(ConverterSettingValidationRulesFactory.ovFaultValidation(SupportedFields.FAULT_LEVEL_OVPA, SupportedFields.OVA, 100.0, 130.0)).
                validateFieldBy(ConverterSettingValidation.nonNegative(SupportedFields.FAULT_LEVEL_OCPA), true).
                validateBy(ConverterSettingValidation.upperBoundedByAnotherField(SupportedFields.FAULT_LEVEL_OCPA, SupportedFields.OVA, MIN_OCP, ocpUpperBound, ocpUpperBoundHint, 2)).

                validateBy(ConverterSettingValidationRulesFactory.skipOutputB(ConverterSettingValidationRulesFactory.ovFaultValidation(SupportedFields.FAULT_LEVEL_OVPB, SupportedFields.OVB, 100, 130))).
                validateFieldBy(ConverterSettingValidation.nonNegative(SupportedFields.FAULT_LEVEL_OCPB), true).
                validateBy(ConverterSettingValidationRulesFactory.skipOutputB(ConverterSettingValidation.upperBoundedByAnotherField(SupportedFields.FAULT_LEVEL_OCPB, SupportedFields.OVB, MIN_OCP, ocpUpperBound, ocpUpperBoundHint, 2))).

                validateFieldBy(ConverterSettingValidation.closedRange(SupportedFields.OVA, MIN_VOUT, MAX_VOUT, 2), true).
                validateFieldBy(ovbValidation, true).
                validateBy(ConverterSettingValidationRulesFactory.skipOutputB(ovbValidation)).

                validateFieldBy(ConverterSettingValidation.closedRange(SupportedFields.VOUT_DROOP, MIN_VOUT_DROOP, MAX_VOUT_DROOP, 2), true).
                validateFieldBy(ConverterSettingValidationRulesFactory.validateSwitchingFrequency(SupportedFields.FREQUENCY, SUPPORTED_FREQUENCIES.Frequencies), true).
                validateBy(ConverterSettingValidation.inValueOrder(SupportedFields.WARNING_LEVEL_UVLO, SupportedFields.WARNING_LEVEL_OVLO))
            ;
        }

        /// <summary>
        /// Builds a fresh rule chain on every call.
        /// </summary>
        public static ConverterSettingValidator GetValidator() {
            return new ConverterSettingValidatorImpl(GetValidationRules());
        }
    }
}
