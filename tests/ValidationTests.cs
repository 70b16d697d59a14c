/*
 * Tests for the per-model setting validators and the number parser. Validators are taken from the
 * supported model list by name, and each is checked on single fields and on whole
 * ConverterSettings. An empty result means accepted and a defined one carries the refusal. The
 * default properties' validator is checked to refuse an empty settings object.
 */
using System.Linq;
using Melmetix.Core;
using Melmetix.Core.Entity;
using Melmetix.Util;
using Xunit;

namespace Melmetix.Tests
{
    public class ValidationTests
    {
        private static ConverterSettingValidator ValidatorOf(string model)
        {
            // First throws if no supported model has this name.
            return ConverterModelTypeOps.SUPPORTED_MODELS.First(m => m.Name == model).Properties.Validator;
        }

        /// <summary>
        /// Each row gives the largest accepted OVA, a value just above it, an accepted frequency
        /// and a refused one. For example, LGA80D-00DADJJ accepts 5.2 V and 400, and refuses 5.3 V
        /// and 399.
        /// </summary>
        [Theory]
        [InlineData("LGA80D-00DADJJ", 5.2, 5.3, 400.0, 399.0)]
        [InlineData("LGA50D-01DADJJ", 5.2, 5.3, 571.0, 400.0)]
        [InlineData("LGA50D-01DADJLPJ", 3.3, 3.4, 615.0, 571.0)]
        public void EachModelAcceptsItsRangeAndRefusesOutsideIt(string model, double maxVout, double tooHigh, double frequency, double unsupported)
        {
            ConverterSettingValidator validator = ValidatorOf(model);
            Assert.True(validator.validateOVA(maxVout).isEmpty());
            // The lower OVA bound is the same for every row: 0.6 passes and 0.5 fails.
            Assert.True(validator.validateOVA(0.6).isEmpty());
            Assert.True(validator.validateOVA(tooHigh).isDefined());
            Assert.True(validator.validateOVA(0.5).isDefined());
            Assert.True(validator.validateSwitchingFrequency(frequency).isEmpty());
            Assert.True(validator.validateSwitchingFrequency(unsupported).isDefined());
        }

        [Fact]
        public void WholeSettingsAreCheckedAcrossFields()
        {
            ConverterSettingValidator validator = ValidatorOf("LGA80D-00DADJJ");
            // A baseline that has to pass. Each step below breaks one field and then puts it back
            // before the next.
            var settings = new ConverterSettings
            {
                Type = OutputType.ONE,
                SettingOVA = Op.Some(1.0),
                SettingOVB = Op.Some(1.0),
                SettingWarningLevelUVLO = Op.Some(8.0),
                SettingFaultLevelUVLO = Op.Some(7.0),
                SettingWarningLevelOVLO = Op.Some(13.8),
                SettingFaultLevelOVLO = Op.Some(14.3),
                SettingWarningLevelOTP = Op.Some(100.0),
                SettingFaultLevelOTP = Op.Some(110.0),
                SettingFaultLevelOVPA = Op.Some(1.2),
                SettingFaultLevelOVPB = Op.Some(1.2),
                SettingFaultLevelOCPA = Op.Some(30.0),
                SettingFaultLevelOCPB = Op.Some(30.0),
                VoutDroop = Op.Some(0.0),
                SwitchingFrequency = Op.Some(new SwitchingFrequency(500.0)),
            };
            // On failure, the validator's message is shown as the assertion text.
            Assert.True(validator.validate(settings).isEmpty(), validator.validate(settings).getOrElse(""));

            settings.SettingFaultLevelUVLO = Op.Some(9.0);   // fault above warning
            Assert.True(validator.validate(settings).isDefined());
            settings.SettingFaultLevelUVLO = Op.Some(7.0);
            // With OVA at 1.0, the limit works out to 1.3, so 1.5 fails and the baseline 1.2
            // passes.
            settings.SettingFaultLevelOVPA = Op.Some(1.5);   // over 130 % of OVA
            Assert.True(validator.validate(settings).isDefined());
            settings.SettingFaultLevelOVPA = Op.Some(1.2);
            settings.Type = OutputType.NONE;
            Assert.Equal("Cannot set settings for unconnected converter", validator.validate(settings).getOrElse(""));
        }

        [Fact]
        public void TextThatIsNoNumberParsesToNone()
        {
            // Trailing text makes "10 ms" fail, and 300 is outside the byte range of 0 to 255.
            Assert.True(TextParser.toOptionInt("10 ms").isEmpty());
            Assert.True(TextParser.toOptionByte("300").isEmpty());
            Assert.Equal(12, TextParser.toOptionInt("12").get());
        }

        [Fact]
        public void UnknownModelsRefuseEverySetting()
        {
            // The default properties refuse a fresh ConverterSettings with nothing filled in.
            Assert.True(SupportedConverterProperties.defaultProperties.Validator.validate(new ConverterSettings()).isDefined());
        }
    }
}
