/*
 * Checks ConverterSettings and returns an optional string; each rule also exposes its Field, a
 * field-rule flag and concatenated field names.
 */
using Melmetix.Core.Entity;
using Melmetix.Util;
using System;

namespace Melmetix.Core
{
    public interface ValidationRule
    {
        ConverterSettingField Field { get; }
        Option<String> Validate(ConverterSettings settings);
        Boolean IsFieldValidationRule { get; }
        string ConcatenatedFieldNames { get; }
    }
}
