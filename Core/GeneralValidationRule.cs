/*
 * A rule that reads one field's value and uses it to choose another ValidationRule, which then
 * validates the whole settings object.
 */
using Melmetix.Core.Entity;
using Melmetix.Util;
using System;

namespace Melmetix.Core
{
	public class GeneralValidationRule : ValidationRule
	{
		private ConverterSettingField field;
		private Func<Option<double>, ValidationRule> formula;

		public GeneralValidationRule(ConverterSettingField field, Func<Option<double>, ValidationRule> formula)
		{
			this.field = field;
			this.formula = formula;
		}

		public ConverterSettingField Field
		{
			get { return field; }
		}

		public Option<string> Validate(ConverterSettings settings)
		{
			Option<double> value = field.Extract(settings);
			return formula(value).Validate(settings);
		}

		public bool IsFieldValidationRule
		{
			get { return false; }
		}

		public string ConcatenatedFieldNames
		{
			get
			{
				// Calls the formula with no value just to learn the chosen rule's field names, so
				// the formula must cope with an empty input; for example, field A over a rule for
				// B gives "A, B".
				ValidationRule emptyRule = formula(Op.None<double>());
				string emptyRuleNames = emptyRule.ConcatenatedFieldNames;
				return field.Name + ", " + emptyRuleNames;
			}
		}
	}
}
