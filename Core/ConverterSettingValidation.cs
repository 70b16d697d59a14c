using Melmetix.Core.Entity;
using Melmetix.Util;
using System;
using System.Collections.Generic;

namespace Melmetix.Core
{
    /// <summary>
    /// Factory of validation rules. Each rule pairs a field with a check that returns None when the
    /// value passes and Some(message) when it fails.
    /// </summary>
    public class ConverterSettingValidation
    {
        public const int DEFAULT_PRECISION = 2;

        /// <summary>
        /// Accepts any value. It is the fallback for fields with no registered rule and the rule
        /// returned when validation is skipped.
        /// </summary>
        public static FieldValidationRule alwaysValid(ConverterSettingField field)
        {
            Func<double, Option<string>> f = (double value) => Option<string>.None();
            return new FieldValidationRule(field, f);
        }

        /// <summary>
        /// Fails for any value. validateBy returns it when the first field has no value, so the
        /// message names that field.
        /// </summary>
        public static ValidationRule failedRule(ConverterSettingField field)
        {
            return failedRule(field, string.Format("Please enter a value for {0}", field.DisplayName));
        }

        public static ValidationRule failedRule(ConverterSettingField field, string error)
        {
            Func<double, Option<string>> f = (double value) => Option<string>.Some(error);
            return new FieldValidationRule(field, f);
        }

        /// <summary>
        /// Zero passes; only values strictly below zero fail.
        /// </summary>
        public static FieldValidationRule nonNegative(ConverterSettingField field)
        {
            Func<double, Option<string>> f = (double value) =>
            {
                if (value < 0)
                    return Option<string>.Some(string.Format("Please enter a non-negative value for {0}", field.DisplayName));
                else
                    return Option<string>.None();
            };
            return new FieldValidationRule(field, f);
        }

        /// <summary>
        /// Passes when equals matches the value against at least one entry of acceptableValues.
        /// With an empty array every value fails. The error message lists each acceptable value as
        /// rendered by formatter.
        /// </summary>
        public static FieldValidationRule oneOf<T>(ConverterSettingField field, T[] acceptableValues,
                                               Func<double, T, bool> equals, Func<T, string> formatter)
        {
            Func<double, Option<string>> f = (double value) => {
                bool isValid = false;
                
                foreach (T t in acceptableValues)
                {
                    if (equals(value, t))
                    {
                        isValid = true;
                        // The first match settles the result, so later entries are not checked.
                        break;
                    }
                }

                if (isValid)
                    return Option<string>.None();
                else
                {
                    var acceptableValueDisplayString = ObjectFormatter.FormatArray(acceptableValues, (T t) => formatter(t), ", ", "", "");
                    var errorValue = string.Format("For {0}, please enter a value among these valid values only: {1}",
                                                    field.DisplayName, acceptableValueDisplayString);
                    return Option<string>.Some(errorValue);
                }
            };

            return new FieldValidationRule(field, f);
        }

        /// <summary>
        /// Builds a composite format item, e.g. (1, 3) gives "{1:F3}", which prints 12.5 as
        /// "12.500".
        /// </summary>
        private static string precisionFormat(int formatSpecifierIndex, int precision)
        {
            return "{" + formatSpecifierIndex + ":F" + precision + "}";
        }

        /// <summary>
        /// Both bounds are inclusive. precision only changes how the bounds are printed in the
        /// message, not the comparison. For example, bounds 0.5 and 1.2 at precision 2 print as
        /// "between 0.50 and 1.20".
        /// </summary>
        public static FieldValidationRule closedRange(ConverterSettingField field, double lowerBound, double upperBound,
                                                  int precision = DEFAULT_PRECISION)
        {
            Func<double, Option<string>> f = (double value) =>
            {
                if (value <= upperBound && value >= lowerBound)
                    return Option<string>.None();
                else
                {
                   string fLower = precisionFormat(0, precision); 
                   string fUpper = precisionFormat(1, precision);
                   // Items {0} and {1} must match the order of lowerBound and upperBound in the
                   // Format call below; {2} is the display name.
                   string error = "Please enter a value between "+fLower+" and "+fUpper+" for {2}";
                   return Option<string>.Some(string.Format(error, lowerBound, upperBound,  field.DisplayName));
                }
            };
            return new FieldValidationRule(field, f);
        }

        /// <summary>
        /// Generate a validation rule by combining two fields. The rule validate field1, and when field1 
        /// is correct, apply the function f to generate the validation rule of field2.
        /// </summary>
        /// <param name="field1">the first field for common validation</param>
        /// <param name="field2">the second field for specific validation</param>
        /// <param name="f">function taking the value field1 and generate the validation rule of field2</param>
        /// <returns>the combined validation rule</returns>
        public static ValidationRule validateBy(ConverterSettingField field1, ConverterSettingField field2,
                                                Func<double, double, Option<string>> f)
        {
            // An absent first value blames field1. A present one yields a rule on field2 whose
            // check sees both values.
            Func<Option<double>, ValidationRule> g = (Option<double> x) =>
            {
                if (x.isDefined())
                {
                    // f always receives field1's value first and field2's value second; the
                    // helpers below depend on this order.
                    Func<double, Option<string>> h = (double y) => f(x.get(), y);
                    return new FieldValidationRule(field2, h);
                }
                else
                    return failedRule(field1);
            };
            return new GeneralValidationRule(field1, g);
        }

        /// <summary>
        /// Generate a validation rule that the value of field is upper bounded by field2
        /// </summary>
        /// <param name="field">The field whose maximum value is bounded by the other field</param>
        /// <param name="field2">The field that bounds the maximum value of field</param>
        /// <param name="lowerBound">The lower bound</param>
        /// <param name="fUpperBound">The upper bound, depending on field2</param>
        /// <param name="fHint">The error message in rule violation, depending on field2</param>
        /// <param name="precision">The decimal precision of the function</param>
        public static ValidationRule upperBoundedByAnotherField(ConverterSettingField field,
                                                                ConverterSettingField field2,
                                                                double lowerBound,
                                                                Func<double, double> fUpperBound,
                                                                Func<double, string> fHint,
                                                                int precision = DEFAULT_PRECISION)
        {
            // x is this field's value and y is field2's value. The bound and the hint are
            // recomputed from y on every check.
            Func<double, double, Option<string>> g = (double x, double y) =>
            {
                double upperBound = fUpperBound(y);
                if (x >= lowerBound && x <= upperBound)
                    return Op.None<string>();
                else
                {
                    string hint = fHint(y);

                    // Each bound is formatted on its own, so both use item index 0.
                    string fLower = precisionFormat(0, precision);
                    string lower = string.Format(fLower, lowerBound);

                    string fUpper = precisionFormat(0, precision);
                    string upper = string.Format(fUpper, upperBound);

                    string error = "For {0}, please enter a value between {1} and {2} for {3}";
                    return Op.Some(string.Format(error, hint, lower, upper, field.DisplayName));
                }
            };

            return validateBy(field, field2, g);
        }

        /// <summary>
        /// Bounds are percentages of the other field's value, both inclusive. For example, 100 and
        /// 130 percent of 5.0 accept 5.0 through 6.5. When the other value is zero, only zero
        /// passes. The message shows the percentages, not the computed bounds.
        /// </summary>
        public static ValidationRule percentageRelativeOfAnotherField(ConverterSettingField field,
                                                                      ConverterSettingField otherField,
                                                                      double lowerPercent,
                                                                      double upperPercent,
                                                                      int precision = DEFAULT_PRECISION)
        {
            Func<double, double, Option<string>> g = (double value, double otherValue) =>
            {
                double lowerBound = lowerPercent * otherValue / 100;
                double upperBound = upperPercent * otherValue / 100;
                if (value <= upperBound && value >= lowerBound)
                    return Option<string>.None();
                else
                {
                    string lower = string.Format(precisionFormat(0, precision), lowerPercent);
                    string upper = string.Format(precisionFormat(0, precision), upperPercent);
                    string error = "Please enter a value of {0} within [{1}%, {2}%] of {3}";
                    return Op.Some(string.Format(error, field.DisplayName, lower, upper, otherField.DisplayName));
                }
            };

            return validateBy(field, otherField, g);
        }

        /// <summary>
        /// Validate that the required field should have value smaller than another field
        /// </summary>
        /// <param name="fieldLower">The field with the smaller value</param>
        /// <param name="fieldUpper">The field with the bigger value</param>
        /// <returns>The generated validation rule</returns>
        public static ValidationRule inValueOrder(ConverterSettingField fieldLower, ConverterSettingField fieldUpper)
        {
            // The comparison is strict, so equal values fail.
            Func<double, double, Option<string>> g = (double shouldBeLower, double shouldBeUpper) =>
            {
                if (shouldBeLower < shouldBeUpper)
                    return Option<string>.None();
                else
                {
                    string error = "{0} should be smaller than {1}";
                    return Option<string>.Some(string.Format(error, fieldLower.DisplayName, fieldUpper.DisplayName));
                }
            };

            return validateBy(fieldLower, fieldUpper, g);
        }

        /// <summary>
        /// Skip a validation rule based on the value of another field
        /// </summary>
        /// <param name="otherField">the validation rule for this field will be skipped if this field meet certain condition</param>
        /// <param name="rule">the validation rule to skip</param>
        /// <param name="predicate">the condition that leads to skip validation</param>
        /// <returns>the generated validation rule</returns>
        public static ValidationRule skipValidationByOtherField(ConverterSettingField otherField,
                                                                ValidationRule rule,
                                                                Func<double, bool> predicate)
        {
            // Missing otherField value: fails on rule's field, naming otherField. predicate true:
            // the field is accepted unconditionally. Otherwise the wrapped rule applies unchanged.
            Func<Option<double>, ValidationRule> g = (Option<double> x) => {
                if (x.isEmpty())
                    return failedRule(rule.Field, string.Format("Please enter a value for {0}", otherField.DisplayName));
                else if (predicate(x.get()))
                    return alwaysValid(rule.Field);
                else
                    return rule;
            };

            return new GeneralValidationRule(otherField, g);
        }

        /// <summary>
        /// Validation specific converter settings by a list of rules
        /// Return the validation messages when a rule is violated
        /// </summary>
        /// <param name="settings">the setting of a converter</param>
        /// <param name="rules">the list of rules to validate the settings</param>
        /// <returns>an optional validation message</returns>
        public static Option<string> validateAllSettings(ConverterSettings settings, List<ValidationRule> rules)
        {
            Option<string> errorMsg;
            // Rules run in list order and only the first violation is returned; an empty list
            // yields None.
            foreach (ValidationRule rule in rules)
            {
                errorMsg = rule.Validate(settings);
                if (errorMsg.isDefined())
                    return errorMsg;
            }

            return Op.None<string>();
        }
    }
}
