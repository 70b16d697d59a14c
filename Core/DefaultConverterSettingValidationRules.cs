/*
 * Supplies a rule set whose single rule is keyed on the TYPE field, ignores the field value and
 * always returns a message, plus a validator built from that set; each call builds a new rule set.
 */
using System;
using Melmetix.Core.Entity;
using Melmetix.Util;

namespace Melmetix.Core
{
    public class DefaultConverterSettingValidationRules
    {
        private static readonly ValidationRule alwaysFailed = new FieldValidationRule(SupportedFields.TYPE, new Func<double, Option<string>>(value => Op.Some("No converter settings are allowed to be changed")));

        public static ConverterSettingValidationRules GetValidationRules() {
            return new ConverterSettingValidationRules().validateBy(alwaysFailed);
        }

        public static ConverterSettingValidator GetValidator() {
            return new ConverterSettingValidatorImpl(GetValidationRules());
        }
    }
}
