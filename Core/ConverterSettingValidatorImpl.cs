using Melmetix.Core.Entity;
using Melmetix.Util;

namespace Melmetix.Core
{
    /// <summary>
    /// Each per-field method looks up its rule in the shared rule set by a SupportedFields key and
    /// evaluates the value. A new field therefore needs a key, a rule in the set and a method here.
    /// </summary>
    public class ConverterSettingValidatorImpl : ConverterSettingValidator
    {
        /// <summary>
        /// A set of rules for field or multi-field validation
        /// </summary>
        protected ConverterSettingValidationRules rules;

        /// <summary>
        /// Create a validator based on a set of validation rules
        /// </summary>
        /// <param name="rules">the set of validation rules</param>
        public ConverterSettingValidatorImpl(ConverterSettingValidationRules rules)
        {
            // The rule set is stored as given and not checked for null. A null set shows up as an
            // exception on the first validation call.
            this.rules = rules;
        }

        /// <summary>
        /// Validate all settings
        /// </summary>
        /// <param name="settings">the converter settings to be validated</param>
        /// <returns>optional error message when validation fails</returns>
        public Option<string> validate(ConverterSettings settings)
        {
            // This runs every rule in the set through rules.All, including multi-field rules. The
            // per-field methods below each evaluate only one field's rule.
            return ConverterSettingValidation.validateAllSettings(settings, rules.All);
        }

        /// <summary>
        /// Validating the setting of over voltage warning level A
        /// </summary>
        /// <param name="value">The value to be validated</param>
        /// <returns>Optional error message</returns>
        public Option<string> validateOVA(double value)
        {
            // Only the OVA field rule runs here. A value accepted on its own can still be rejected
            // by validate once it is combined with the other settings.
            return rules.FieldValidationRule(SupportedFields.OVA).Eval(value);
        }

        /// <summary>
        /// Validating the setting of over voltage warning level B
        /// </summary>
        /// <param name="value">The value to be validated</param>
        /// <returns>Optional error message</returns>
        public Option<string> validateOVB(double value)
        {
            return rules.FieldValidationRule(SupportedFields.OVB).Eval(value);
        }

        /// <summary>
        /// Validating the setting of Fault Level under-voltage lockout (UVLO)
        /// </summary>
        /// <param name="value">The value to be validated</param>
        /// <returns>Optional error message</returns>
        public Option<string> validateFaultLevelUVLO(double value)
        {
            return rules.FieldValidationRule(SupportedFields.FAULT_LEVEL_UVLO).Eval(value);
        }

        /// <summary>
        /// Validating the setting of Warning Level under-voltage lockout (UVLO)
        /// </summary>
        /// <param name="value">The value to be validated</param>
        /// <returns>Optional error message</returns>
        public Option<string> validateWarningLevelUVLO(double value)
        {
            return rules.FieldValidationRule(SupportedFields.WARNING_LEVEL_UVLO).Eval(value);
        }

        /// <summary>
        /// Validating the setting of Fault Level over-voltage lockout (OVLO)
        /// </summary>
        /// <param name="value">The value to be validated</param>
        /// <returns>Optional error message</returns>
        public Option<string> validateFaultLevelOVLO(double value)
        {
            return rules.FieldValidationRule(SupportedFields.FAULT_LEVEL_OVLO).Eval(value);
        }

        /// <summary>
        /// Validating the setting of Warning Level over-voltage lockout (OVLO)
        /// </summary>
        /// <param name="value">The value to be validated</param>
        /// <returns>Optional error message</returns>
        public Option<string> validateWarningLevelOVLO(double value)
        {
            return rules.FieldValidationRule(SupportedFields.WARNING_LEVEL_OVLO).Eval(value);
        }

        /// <summary>
        /// Validating the setting of Fault Level over-temperature protection (OTP)
        /// </summary>
        /// <param name="value">The value to be validated</param>
        /// <returns>Optional error message</returns>
        public Option<string> validateFaultLevelOTP(double value)
        {
            return rules.FieldValidationRule(SupportedFields.FAULT_LEVEL_OTP).Eval(value);
        }

        /// <summary>
        /// Validating the setting of Warning Level over-temperature protection (OTP)
        /// </summary>
        /// <param name="value">The value to be validated</param>
        /// <returns>Optional error message</returns>
        public Option<string> validateWarningLevelOTP(double value)
        {
            return rules.FieldValidationRule(SupportedFields.WARNING_LEVEL_OTP).Eval(value);
        }

        /// <summary>
        /// Validating the setting of OVA or OVB over-voltage protection (OVP)
        /// </summary>
        /// <param name="value">The value to be validated</param>
        /// <returns>Optional error message</returns>
        public Option<string> validateFaultLevelOVPA(double value)
        {
            // This is keyed on FAULT_LEVEL_OVPA, which pairs with
            // ConverterSettings.SettingFaultLevelOVPA. The B variant below uses its own key,
            // FAULT_LEVEL_OVPB.
            return rules.FieldValidationRule(SupportedFields.FAULT_LEVEL_OVPA).Eval(value);
        }

        /// <summary>
        /// Validating the setting of OVB over-voltage protection (OVP)
        /// </summary>
        /// <param name="value">The value to be validated</param>
        /// <returns>Optional error message</returns>
        public Option<string> validateFaultLevelOVPB(double value)
        {
            return rules.FieldValidationRule(SupportedFields.FAULT_LEVEL_OVPB).Eval(value);
        }

        /// <summary>
        /// Validating the setting of OCA over-current protection (OCP)
        /// </summary>
        /// <param name="value">The value to be validated</param>
        /// <returns>Optional error message</returns>
        public Option<string> validateFaultLevelOCPA(double value)
        {
            return rules.FieldValidationRule(SupportedFields.FAULT_LEVEL_OCPA).Eval(value);
        }

        /// <summary>
        /// Validating the setting of OCB over-current protection (OCP)
        /// </summary>
        /// <param name="value">The value to be validated</param>
        /// <returns>Optional error message</returns>
        public Option<string> validateFaultLevelOCPB(double value)
        {
            return rules.FieldValidationRule(SupportedFields.FAULT_LEVEL_OCPB).Eval(value);
        }

        /// <summary>
        /// Validating the setting of Voltage droop to adjust input current estimation
        /// </summary>
        /// <param name="value">The value to be validated</param>
        /// <returns>Optional error message</returns>
        public Option<string> validateVoutDroop(double value)
        {
            return rules.FieldValidationRule(SupportedFields.VOUT_DROOP).Eval(value);
        }

        /// <summary>
        /// Validating the setting of Switching frequency
        /// </summary>
        /// <param name="value">The value to be validated</param>
        /// <returns>Optional error message</returns>
        public Option<string> validateSwitchingFrequency(double value)
        {
            // This takes a raw double, although ConverterSettings holds the frequency as
            // Option<SwitchingFrequency>. Callers pass the numeric value rather than the
            // SwitchingFrequency object.
            return rules.FieldValidationRule(SupportedFields.FREQUENCY).Eval(value);
        }
    }
}
