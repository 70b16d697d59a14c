using System;

namespace Melmetix.Core.Entity
{
    /// <summary>
    /// Type specific settings and validators for a converter model
    /// </summary>
    public class ConverterModelTypeProperties
    {
        //type-specific setting validator
        private readonly ConverterSettingValidator converterSettingValidator;

        //Input current estimation coefficients specific to this converter model  
        private readonly InputCurrentEstimationCoefficients coefficients;

        //supported switching frequencies
        private readonly SupportedSwitchingFrequencies supportedSwitchingFrequencies;

        /// <summary>
        /// remark for display, e.g. "The switching frequency must be within\nx - y kHz\nfor selected value of Vout."
        /// </summary>
        private readonly string switchingFrequencyRemark;

        /// <summary>
        /// remark for display, e.g.
        /// "Change values of Ton slope comp, Power good OV, Power good UV,
        /// Power good delay and Soft-stop rate (shown in yellow) to maintain specific slew rates."
        /// </summary>
        private readonly string voutDroopRemark;

        /// <summary>
        /// Stores the given references as they are, with no null checks, and never replaces them
        /// afterwards. A validator, coefficient set or frequency set shared between models is
        /// therefore the same object in each.
        /// </summary>
        public ConverterModelTypeProperties(ConverterSettingValidator converterSettingValidator,
                                               InputCurrentEstimationCoefficients coefficients,
                                               SupportedSwitchingFrequencies supportedSwitchingFrequencies,
                                               string switchingFrequencyRemark,
                                               string voutDroopRemark)
        {
            this.converterSettingValidator = converterSettingValidator;
            this.coefficients = coefficients;
            this.supportedSwitchingFrequencies = supportedSwitchingFrequencies;
            this.switchingFrequencyRemark = switchingFrequencyRemark;
            this.voutDroopRemark = voutDroopRemark;
        }

        public ConverterSettingValidator Validator
        {
            get { return converterSettingValidator; }
        }

        public InputCurrentEstimationCoefficients Coefficients
        {
            get { return coefficients; }
        }

        public SupportedSwitchingFrequencies SupportedFrequencies
        {
            get { return supportedSwitchingFrequencies; }
        }

        /// <summary>
        /// Display text that may contain line breaks ("\n"), so callers showing it in one-line
        /// controls have to handle them.
        /// </summary>
        public string SwitchingFrequencyRemark
        {
            get { return switchingFrequencyRemark; }
        }

        public string VoutDroopRemark
        {
            get { return voutDroopRemark; }
        }
    }
}
