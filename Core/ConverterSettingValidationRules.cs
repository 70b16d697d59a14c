using Melmetix.Core.Entity;
using System.Collections.Generic;
using System.Linq;

namespace Melmetix.Core
{
    /// <summary>
    /// Rules to validate the settings of a converter
    /// </summary>
    public class ConverterSettingValidationRules
    {
        /// <summary>
        /// Per-field rules keyed by field name, so a field holds at most one.
        /// </summary>
        Dictionary<string, FieldValidationRule> fieldRules;

        /// <summary>
        /// Keyed by the concatenated names of a rule's fields, so a later rule on the same field
        /// set replaces the earlier one.
        /// </summary>
        Dictionary<string, ValidationRule> rules;

        /// <summary>
        /// Initialize the range checking rule for each settings
        /// </summary>
        public ConverterSettingValidationRules()
        {
            fieldRules = new Dictionary<string, FieldValidationRule>();
            rules = new Dictionary<string, ValidationRule>();
        }

        /// <summary>
        /// Initialization wth a set of validation rules
        /// </summary>
        /// <param name="fieldRules">Some rules for field specific checking</param>
        /// <param name="rules">More general rules across different fields</param>
        public ConverterSettingValidationRules(Dictionary<string, FieldValidationRule> fieldRules,
                                               Dictionary<string, ValidationRule> rules)
        {
            // Both dictionaries are kept by reference. The builder methods below copy before
            // changing anything and leave this instance as it was.
            this.fieldRules = fieldRules;
            this.rules = rules;
        }

        /// <summary>
        /// Get the validation rules for field specific checking
        /// </summary>
        /// <param name="field">the settings for a switched mode power supply</param>
        /// <returns>The validation rules for specific check</returns>
        public FieldValidationRule FieldValidationRule(ConverterSettingField field)
        {
            var fieldName = field.Name;
            // A field with no registered rule gets a rule that accepts any value.
            return fieldRules.ContainsKey(fieldName) ? fieldRules[fieldName] : ConverterSettingValidation.alwaysValid(field);
          }


        /// <summary>
        /// Get the lists of validation rules
        /// </summary>
        public List<ValidationRule> All { get => rules.Values.ToList(); }

        /// <summary>
        /// Set some field specific validation
        /// </summary>
        /// <param name="rule">the validation rule of the field</param>
        /// <param name="addToAll">Whether the rule is also added to the list of all rules</param>
        public ConverterSettingValidationRules validateFieldBy(FieldValidationRule rule, bool addToAll = true)
        {
            // Copy first, so the current set stays unchanged and a new set is returned.
            var newRules = new Dictionary<string, FieldValidationRule>(fieldRules);
            newRules[rule.Field.Name] = rule;
            var newSettingRuleSet = new ConverterSettingValidationRules(newRules, this.rules);
            if (addToAll)
                return newSettingRuleSet.validateBy(rule);
            else
                return newSettingRuleSet;
        }

        public ConverterSettingValidationRules validateBy(ValidationRule rule)
        {
            var newRules = new Dictionary<string, ValidationRule>(this.rules);
            var fieldNames = rule.ConcatenatedFieldNames;
            newRules[fieldNames] = rule;
            return new ConverterSettingValidationRules(this.fieldRules, newRules);
        }
    }
}
