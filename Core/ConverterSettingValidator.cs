/*
 * Checks converter settings, either all at once through validate or one value per method, with a
 * method for each limit, fault level, warning level, droop and switching frequency. Each returns
 * an optional string, the type the validation rules here use for their messages.
 */
using Melmetix.Core.Entity;
using Melmetix.Util;

namespace Melmetix.Core
{
	public interface ConverterSettingValidator
	{
		Option<string> validate(ConverterSettings settings);

		Option<string> validateOVA(double value);
		Option<string> validateOVB(double value);
		Option<string> validateFaultLevelUVLO(double value);
		Option<string> validateFaultLevelOVLO(double value);
		Option<string> validateFaultLevelOTP(double value);
		Option<string> validateFaultLevelOVPA(double value);
		Option<string> validateFaultLevelOVPB(double value);
		Option<string> validateFaultLevelOCPA(double value);
		Option<string> validateFaultLevelOCPB(double value);
		Option<string> validateWarningLevelUVLO(double value);
		Option<string> validateWarningLevelOVLO(double value);
		Option<string> validateWarningLevelOTP(double value);
		Option<string> validateVoutDroop(double value);
		Option<string> validateSwitchingFrequency(double value);
	}
}
