/*
 * Estimates a DC/DC converter's input current from its measured input voltage, its output currents
 * and its output voltage settings, using the coefficients of the converter's model type. An
 * estimate is produced only when the converter is online, its model type is known, it is a master,
 * and Vin, IoutA and the OVA setting are all present. Every other case logs the reason at debug
 * level and returns None.
 */
using System;
using Melmetix.Core.Entity;
using log4net;
using Melmetix.Util;

namespace Melmetix.Core
{
    public class InputCurrentEstimatorImpl : InputCurrentEstimator
    {
        private ILog logger = LogManager.GetLogger(typeof(InputCurrentEstimatorImpl));

        public Option<double> estimate(DCDCConverter converter)
        {
            // The interpolation ranges are rebuilt on each call.
            InputCurrentEstimationInterpolationRanges ranges = new InputCurrentEstimationInterpolationRangesFactory().Create();
            Option<ConverterModelType> modelType = ConverterModelTypeOps.findModelType(converter);
            InputCurrentEstimationSupportImpl support = new InputCurrentEstimationSupportImpl();

            if (converter.Online && modelType.isDefined())
            {
                ConverterModelType type = modelType.get();
                InputCurrentEstimationCoefficients coefficients = type.Properties.Coefficients;

                bool isMaster = converter.IsMaster;
                bool hasVin = converter.Input.Voltage.isDefined();
                bool hasIoutA = converter.OutputA.Current.isDefined();
                bool hasOvA = converter.SettingOVA.isDefined();
                bool hasOutputB = converter.HasOutputB;

                // OVB is passed only when the setting is present and the converter has an output
                // B; otherwise None is passed.
                Option<double> ovB = (converter.SettingOVB.isDefined() && hasOutputB) ? Op.Some(converter.SettingOVB.get()) : Op.None<double>();

                if (hasVin && hasIoutA && hasOvA && isMaster)
                {
                    // Output B current is added when present and counts as 0 otherwise; for
                    // example, IoutA 10 with no IoutB gives 10.
                    double iout = converter.OutputA.Current.get() + converter.OutputB.Current.getOrElse(0);
                    return support.IinEstimate(converter.Input.Voltage.get(), converter.SettingOVA.get(), ovB, iout, coefficients, ranges);
                }

                Option<byte> slaveAddress = converter.SlaveAddress;
                // The slave address is shown as two upper-case hex digits, so 26 prints as 1A.
                string identity = slaveAddress.isDefined() ? String.Format("{0:X2} has type {1}", slaveAddress.get(), type.Name) : "No slave address defined";
                string role = isMaster ? "It is a master" : "It is a slave";
                string vinState = hasVin ? "Vin is available" : "Vin is not available";
                string ioutAState = hasIoutA ? "IoutA is available" : "IoutA is not available";
                string ovAState = hasOvA ? "OVA is available" : "OVA is not available";
                string details = String.Format("Iin is not availabe for converter {0}, {1}, {2}, {3} and {4}", identity, role, vinState, ioutAState, ovAState);
                logger.Debug(details);

                return Op.None<double>();
            }
            // Reached when the converter is offline or has no known model type; the message names
            // whichever applies.
            string address = converter.SlaveAddress.isDefined() ? String.Format("{0:X2}", converter.SlaveAddress.get()) : "Unknown address";
            string summary = String.Format("Iin is not available for converter {0}. It {1} and {2}", 
                address, 
                converter.Online ? "is online" : "is offline", 
                modelType.isDefined() ? String.Format("has model type {0}", modelType.get().Name) : "model type is not defined");
            logger.Debug(summary);

            return Op.None<double>();
        }
    }
}
