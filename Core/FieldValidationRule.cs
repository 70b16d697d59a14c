/*
 * Validation rules tied to one converter setting field. ValidationFormula wraps a function from an
 * optional number to an optional message. FieldValidationRule pulls its field's value out of
 * ConverterSettings with Extract and hands that value to the formula. A present result carries a
 * message, such as the prompt for a missing value built here.
 */
using Melmetix.Core.Entity;
using Melmetix.Util;
using System;

namespace Melmetix.Core
{
	public class ValidationFormula
	{
		private Func<Option<double>, Option<string>> formula;

		public ValidationFormula(Func<Option<double>, Option<string>> formula)
		{
			this.formula = formula;
		}

		public Func<Option<double>, Option<string>> Formula
		{
			get { return formula; }
		}

		public Option<string> Eval(Option<double> x)
		{
			return formula(x);
		}

		public Option<string> Eval(double x)
		{
			return Eval(Op.Some(x));
		}
	}

	public class FieldValidationRule : ValidationRule
	{
		private ConverterSettingField field;
		private ValidationFormula formula;

		public FieldValidationRule(ConverterSettingField field, Func<double, Option<string>> formula)
		{
			this.field = field;
			// The public form checks presence first: an empty value yields the prompt naming the
			// field's DisplayName, so the given formula only ever sees a real number.
			this.formula = new ValidationFormula(value => !value.isEmpty() ? formula(value.get()) : Op.Some(string.Format("Please enter a value for {0}", field.DisplayName)));
		}

		private FieldValidationRule(ConverterSettingField field, Func<Option<double>, Option<string>> formula)
		{
			this.field = field;
			this.formula = new ValidationFormula(formula);
		}

		public ConverterSettingField Field
		{
			get { return field; }
		}

		public Option<string> Eval(double x)
		{
			return formula.Eval(x);
		}

		public Option<string> Eval(Option<double> x)
		{
			return formula.Eval(x);
		}

		public Option<string> Validate(ConverterSettings settings)
		{
			Option<double> value = field.Extract(settings);
			return formula.Eval(value);
		}

		public bool IsFieldValidationRule
		{
			get { return true; }
		}

		public string ConcatenatedFieldNames
		{
			get { return field.Name; }
		}

		public ValidationFormula Formula
		{
			get { return formula; }
		}

		/// <summary>
		/// Hands the raw Option to the rule, so the caller decides what a missing value means.
		/// </summary>
		public static FieldValidationRule optional(ConverterSettingField field, Func<Option<double>, Option<string>> rule)
		{
			return new FieldValidationRule(field, rule);
		}
	}
}
