/*
 * Builds polling procedures that read a PMBus DC/DC converter at a given slave address and store
 * the results in a shared converter model. Each public method wraps an ordered list of step
 * lambdas in a PollingProcedureImpl. Each lambda receives the model, a PMBus accessor and an error
 * action. It writes one reading into model.Converter and returns that reading as Option<object>.
 * Page-selection steps are placed ahead of the reads that depend on them, so the steps must run in
 * list order. Fault readings are compared with the previous model value so that only a newly
 * raised fault is reported through onError.
 */
using Melmetix.Core.Entity;
using Melmetix.Core.Exceptions;
using Melmetix.Core.Model;
using Melmetix.Util;
using log4net;
using System.Collections.Generic;

namespace Melmetix.Core
{
    /// <summary>
    /// Holds no per-converter state apart from the logger. Every call builds fresh lambdas, and
    /// each lambda captures the slave address and targets it was created with, so one instance can
    /// serve many converters.
    /// </summary>
    public class ConverterPollerImpl : ConverterPoller
    {
        /// <summary>
        /// Shared by every step lambda. Messages format the slave address as two upper-case hex
        /// digits, so address 26 logs as 1A.
        /// </summary>
        private log4net.ILog logger = log4net.LogManager.GetLogger(typeof(ConverterPollerImpl));

        /// <summary>
        /// Three steps run in order: a log marker, selection of the default page, and a DEVICE_ID
        /// read. Converter.Online is set from whether that read produced a value, and the read's
        /// option becomes the step result.
        /// </summary>
        public PollingProcedure GetCheckOnlinePollingProcedure(byte slaveAddress)
        {
            // Created without a page argument and used for the commands in this procedure, which
            // are not tied to one output.
            PMBusTarget target = PMBusTarget.create(slaveAddress);
            List<PollingStep> steps = new List<PollingStep>()
            {
                new PollingStepImpl((model, pmbus, onError) =>
                {
                    logger.Debug($"Reading online/offline status for converter {slaveAddress:X2}");
                    // Returns a non-empty result without touching the bus, so this step never
                    // fails and only marks where the procedure starts in the log.
                    return Option<object>.Some(Nothing.instance());
                }),
                new PollingStepImpl((model, pmbus, onError) =>
                {
                    return pmbus.SelectPage(target, onError);
                }),
                new PollingStepImpl((model, pmbus, onError) =>
                {
                    Option<string> deviceId = pmbus.readString(target, CommandWord.DEVICE_ID, onError);
                    // Only the presence of a DEVICE_ID value counts; its contents are not
                    // inspected. An empty read flags the converter offline.
                    model.Converter.Online = !deviceId.isEmpty();
                    string state = model.Converter.Online ? "online" : "offline";
                    logger.Debug($"Converter {slaveAddress:X2} is currently {state}");
                    // upcast turns Option<string> into Option<object> so every step in the list
                    // has the same result type.
                    return deviceId.upcast<string, object>();
                })
            };
            return new PollingProcedureImpl(steps);
        }

        /// <summary>
        /// Concatenates a log step with the static, settings and real-time procedures, in that
        /// order. Each appended procedure begins by selecting its own default page. This matters
        /// because the settings procedure ends on page 1, and without that step the real-time reads
        /// would follow on page 1.
        /// </summary>
        public PollingProcedure GetFullPollingProcedure(byte slaveAddress)
        {
            List<PollingStep> steps = new List<PollingStep>()
            {
                new PollingStepImpl((model, pmbus, onError) =>
                {
                    logger.Debug($"Reading full data for converter {slaveAddress:X2}");
                    return Option<object>.Some(Nothing.instance());
                })
            };
            PollingProcedureImpl procedure = new PollingProcedureImpl(steps);
            // Append adds the steps of the procedure it is given after the current ones, so
            // identification strings are read before limits and live values.
            procedure.Append(GetStaticPollingProcedure(slaveAddress));
            procedure.Append(GetSettingsPollingProcedure(slaveAddress));
            procedure.Append(GetRealTimePollingProcedure(slaveAddress));
            return procedure;
        }

        /// <summary>
        /// Reads the identification strings: MFR_ID into PartNumber, MFR_SERIAL into SerialNumber
        /// and MFR_REVISION into SoftwareRev. All three are read on the default page after an
        /// explicit page selection.
        /// </summary>
        public PollingProcedure GetStaticPollingProcedure(byte slaveAddress)
        {

            PMBusTarget target = PMBusTarget.create(slaveAddress);
            List<PollingStep> steps = new List<PollingStep>()
            {
                new PollingStepImpl((model, pmbus, onError) =>
                {
                    logger.Debug($"Reading static data for converter {slaveAddress:X2}");
                    return Option<object>.Some(Nothing.instance());
                }),
                new PollingStepImpl((model, pmbus, onError) =>
                {
                    return pmbus.SelectPage(target, onError);
                }),
                new PollingStepImpl((model, pmbus, onError) =>
                {
                    // The option from the read is stored as returned, so a failed read leaves the
                    // property empty rather than keeping an earlier value.
                    model.Converter.PartNumber = pmbus.readString(target, CommandWord.MFR_ID, onError);
                    return model.Converter.PartNumber.upcast<string, object>();
                }),
                new PollingStepImpl((model, pmbus, onError) =>
                {
                    model.Converter.SerialNumber = pmbus.readString(target, CommandWord.MFR_SERIAL, onError);
                    return model.Converter.SerialNumber.upcast<string, object>();
                }),
                new PollingStepImpl((model, pmbus, onError) =>
                {
                    model.Converter.SoftwareRev = pmbus.readString(target, CommandWord.MFR_REVISION, onError);
                    return model.Converter.SoftwareRev.upcast<string, object>();
                })
            };
            return new PollingProcedureImpl(steps);
        }

        /// <summary>
        /// Input values and input faults are read on the default page. Output A values are read on
        /// page 0 and output B values on page 1. The last step reads both output currents and
        /// estimates the input current from them.
        /// </summary>
        public PollingProcedure GetRealTimePollingProcedure(byte slaveAddress)
        {

            PMBusTarget target = PMBusTarget.create(slaveAddress);
            // targetA and targetB carry PAGE_0 and PAGE_1. They are used both to select the page
            // and in the reads that follow, so each read names the page it expects.
            PMBusTarget targetA = PMBusTarget.create(slaveAddress, Page.PAGE_0);
            PMBusTarget targetB = PMBusTarget.create(slaveAddress, Page.PAGE_1);
            List<PollingStep> steps = new List<PollingStep>()
            {
                new PollingStepImpl((model, pmbus, onError) =>
                {
                    logger.Debug($"Reading real time data for converter {slaveAddress:X2}");
                    return Option<object>.Some(Nothing.instance());
                }),
                new PollingStepImpl((model, pmbus, onError) =>
                {
                    return pmbus.SelectPage(target, onError);
                }),
                new PollingStepImpl((model, pmbus, onError) =>
                {
                    // Before executing any PMBus command, we check first if the converter is online.
                    // We only check for online status if the converter has been flagged up as offline.
                    if (!model.Converter.Online)
                    {
                        // The DEVICE_ID read happens only while the converter is flagged offline.
                        // Once it is online, the step returns Some(Nothing) and costs no bus
                        // traffic. Nothing in this procedure sets Online back to false; only the
                        // check-online procedure can do that.
                        Option<string> deviceId = pmbus.readString(target, CommandWord.DEVICE_ID, onError);
                        model.Converter.Online = !deviceId.isEmpty();
                        return deviceId.upcast<string, object>();
                    }
                    else
                    {
                        return Option<object>.Some(Nothing.instance());
                    }
                }),
                new PollingStepImpl((model, pmbus, onError) =>
                {
                    // Input voltage and temperature are read on the default page selected two
                    // steps earlier.
                    model.Converter.Input.Voltage = pmbus.readDouble(target, CommandWord.READ_VIN, onError);
                    return model.Converter.Input.Voltage.upcast<double, object>();
                }),
                new PollingStepImpl((model, pmbus, onError) =>
                {
                    model.Converter.Temperature = pmbus.readDouble(target, CommandWord.READ_TEMPERATURE_1, onError);
                    return model.Converter.Temperature.upcast<double, object>();
                }),
                new PollingStepImpl((model, pmbus, onError) =>
                {
                    // The previous value is captured before it is overwritten, so
                    // NotifyFaultStatusIfNecessary can compare old and new readings.
                    Option<FaultLevel> uvlo = model.Converter.UVLO;
                    // STATUS_INPUT is read twice, with the boolean false here and true for OVLO,
                    // to produce two separate fault levels from the same command.
                    model.Converter.UVLO = pmbus.readFaultLevel(target, CommandWord.STATUS_INPUT, false, onError);
                    NotifyFaultStatusIfNecessary(target, model.Converter.UVLO, uvlo, CommandWord.STATUS_INPUT, "UVLO", onError);
                    return model.Converter.UVLO.upcast<FaultLevel, object>();
                }),
                new PollingStepImpl((model, pmbus, onError) =>
                {
                    Option<FaultLevel> ovlo = model.Converter.OVLO;
                    model.Converter.OVLO = pmbus.readFaultLevel(target, CommandWord.STATUS_INPUT, true, onError);
                    NotifyFaultStatusIfNecessary(target, model.Converter.OVLO, ovlo, CommandWord.STATUS_INPUT, "OVLO", onError);
                    return model.Converter.OVLO.upcast<FaultLevel, object>();
                }),
                new PollingStepImpl((model, pmbus, onError) =>
                {
                    Option<FaultLevel> otp = model.Converter.OTP;
                    // Over-temperature uses STATUS_TEMPERATURE with the boolean true. The old
                    // value goes through the same compare-and-notify path as the input faults.
                    model.Converter.OTP = pmbus.readFaultLevel(target, CommandWord.STATUS_TEMPERATURE, true, onError);
                    NotifyFaultStatusIfNecessary(target, model.Converter.OTP, otp, CommandWord.STATUS_TEMPERATURE, "OTP", onError);
                    return model.Converter.OTP.upcast<FaultLevel, object>();
                }),
                new PollingStepImpl((model, pmbus, onError) =>
                {
                    // Switches to page 0. Every step from here until the next SelectPage reads
                    // output A.
                    return pmbus.SelectPage(targetA, onError);
                }),
                new PollingStepImpl((model, pmbus, onError) =>
                {
                    model.Converter.OutputA.Voltage = pmbus.readDouble(targetA, CommandWord.READ_VOUT, onError);
                    return model.Converter.OutputA.Voltage.upcast<double, object>();
                }),
                new PollingStepImpl((model, pmbus, onError) =>
                {
                    Option<FaultLevel> ovp = model.Converter.OVPA;
                    // The same STATUS_VOUT and STATUS_IOUT pattern is repeated for output B on
                    // page 1. The details string ("OVPA" versus "OVPB") is what distinguishes the
                    // two outputs in a reported fault.
                    model.Converter.OVPA = pmbus.readFaultLevel(targetA, CommandWord.STATUS_VOUT, true, onError);
                    NotifyFaultStatusIfNecessary(targetA, model.Converter.OVPA, ovp, CommandWord.STATUS_VOUT, "OVPA", onError);
                    return model.Converter.OVPA.upcast<FaultLevel, object>();
                }),
                new PollingStepImpl((model, pmbus, onError) =>
                {
                    Option<FaultLevel> ocp = model.Converter.OCPA;
                    model.Converter.OCPA = pmbus.readFaultLevel(targetA, CommandWord.STATUS_IOUT, true, onError);
                    NotifyFaultStatusIfNecessary(targetA, model.Converter.OCPA, ocp, CommandWord.STATUS_IOUT, "OCPA", onError);
                    return model.Converter.OCPA.upcast<FaultLevel, object>();
                }),
                new PollingStepImpl((model, pmbus, onError) =>
                {
                    // Operation mode and on/off configuration come from dedicated accessor methods
                    // rather than a CommandWord, and are stored as integer options.
                    model.Converter.OperationModeA = pmbus.readConverterOperation(targetA, onError);
                    return model.Converter.OperationModeA.upcast<int, object>();
                }),
                new PollingStepImpl((model, pmbus, onError) =>
                {
                    model.Converter.OnOffConfigA = pmbus.readOnOffConfig(targetA, onError);
                    return model.Converter.OnOffConfigA.upcast<int, object>();
                }),
                new PollingStepImpl((model, pmbus, onError) =>
                {
                    // Switches to page 1 for the output B block, which mirrors the page 0 block
                    // step for step.
                    return pmbus.SelectPage(targetB, onError);
                }),
                new PollingStepImpl((model, pmbus, onError) =>
                {
                    model.Converter.OutputB.Voltage = pmbus.readDouble(targetB, CommandWord.READ_VOUT, onError);
                    return model.Converter.OutputB.Voltage.upcast<double, object>();
                }),
                new PollingStepImpl((model, pmbus, onError) =>
                {
                    Option<FaultLevel> ovp = model.Converter.OVPB;
                    model.Converter.OVPB = pmbus.readFaultLevel(targetB, CommandWord.STATUS_VOUT, true, onError);
                    NotifyFaultStatusIfNecessary(targetB, model.Converter.OVPB, ovp, CommandWord.STATUS_VOUT, "OVPB", onError);
                    return model.Converter.OVPB.upcast<FaultLevel, object>();
                }),
                new PollingStepImpl((model, pmbus, onError) =>
                {
                    Option<FaultLevel> ocp = model.Converter.OCPB;
                    model.Converter.OCPB = pmbus.readFaultLevel(targetB, CommandWord.STATUS_IOUT, true, onError);
                    NotifyFaultStatusIfNecessary(targetB, model.Converter.OCPB, ocp, CommandWord.STATUS_IOUT, "OCPB", onError);
                    return model.Converter.OCPB.upcast<FaultLevel, object>();
                }),
                new PollingStepImpl((model, pmbus, onError) =>
                {
                    model.Converter.OperationModeB = pmbus.readConverterOperation(targetB, onError);
                    return model.Converter.OperationModeB.upcast<int, object>();
                }),
                new PollingStepImpl((model, pmbus, onError) =>
                {
                    model.Converter.OnOffConfigB = pmbus.readOnOffConfig(targetB, onError);
                    return model.Converter.OnOffConfigB.upcast<int, object>();
                }),
                createInputCurrentPollingStep(targetA, targetB)
        };
            return new PollingProcedureImpl(steps);
        }

        /// <summary>
        /// Builds a single step that selects page 0 and reads IOUT, selects page 1 and reads IOUT,
        /// merges the outputs, and then estimates the input current. Keeping all of this in one
        /// step means the estimate always uses the two currents read in the same pass.
        /// </summary>
        private PollingStep createInputCurrentPollingStep(PMBusTarget targetA, PMBusTarget targetB)
        {
            return new PollingStepImpl((model, pmbus, onError) =>
            {
                pmbus.SelectPage(targetA, onError);
                model.Converter.OutputA.Current = pmbus.readDouble(targetA, CommandWord.READ_IOUT, onError);
                pmbus.SelectPage(targetB, onError);
                model.Converter.OutputB.Current = pmbus.readDouble(targetB, CommandWord.READ_IOUT, onError);
                // Runs after both currents are stored and before the estimate, so the estimator
                // reads whatever MergeOutputs leaves in model.Converter. The log line after it
                // shows the currents after merging.
                model.MergeOutputs();
                logger.DebugFormat("Merged output current: ({0}, {1})", model.Converter.OutputA.Current, model.Converter.OutputB.Current);
                estimateInputCurrent(model);
                logger.DebugFormat("Input current estimated: {0}", model.Converter.Input);
                // The step result is the estimated input current, so the step yields an empty
                // option whenever the estimator returns none.
                return model.Converter.Input.Current.upcast<double, object>();
            });
        }

        /// <summary>
        /// Reports a fault only when all three hold: the new reading is present, it is not Equals
        /// to the previous reading, and it equals FaultLevel.FAULT. For example, empty then FAULT
        /// reports once, FAULT then FAULT reports nothing, and FAULT then empty reports nothing.
        /// Any level other than FAULT never reports.
        /// </summary>
        private void NotifyFaultStatusIfNecessary(PMBusTarget target, Option<FaultLevel> status, Option<FaultLevel> oldStatus, CommandWord command, string details, OnErrorAction onError)
        {
            if (!status.isEmpty() && !status.Equals(oldStatus) && status.get() == FaultLevel.FAULT)
            {
                // The exception carries the target (with its page), the status command and the
                // protection name. This lets the handler tell apart checks that share a command,
                // such as UVLO and OVLO on STATUS_INPUT.
                FaultStatusException faultException = new FaultStatusException(target, command, details);
                onError.Execute(faultException);
            }
        }

        /// <summary>
        /// Creates a new estimator on each call and overwrites Input.Current with its result, even
        /// when that result is empty.
        /// </summary>
        private void estimateInputCurrent(DCDCConverterModel model)
        {
            InputCurrentEstimator estimator = new InputCurrentEstimatorImpl();
            DCDCConverter converter = model.Converter;
            Option<double> current = estimator.estimate(converter);
            converter.Input.Current = current;
        }

        /// <summary>
        /// Reads configured limits and setpoints. Input-side limits, droop and switching frequency
        /// are read first on the default page. The output limits follow, with a page 0 selection
        /// before the A values and a page 1 selection before the B values.
        /// </summary>
        public PollingProcedure GetSettingsPollingProcedure(byte slaveAddress)
        {

            PMBusTarget target = PMBusTarget.create(slaveAddress);
            PMBusTarget targetA = PMBusTarget.create(slaveAddress, Page.PAGE_0);
            PMBusTarget targetB = PMBusTarget.create(slaveAddress, Page.PAGE_1);
            List<PollingStep> steps = new List<PollingStep>()
            {
                new PollingStepImpl((model, pmbus, onError) =>
                {
                    logger.Debug($"Reading converter settings data for converter {slaveAddress:X2}");
                    return Option<object>.Some(Nothing.instance());
                }),
                new PollingStepImpl((model, pmbus, onError) =>
                {
                    return pmbus.SelectPage(target, onError);
                }),
                new PollingStepImpl((model, pmbus, onError) =>
                {
                    // Fault and warning limits are stored as separate properties, read from the
                    // FAULT_LIMIT and WARN_LIMIT commands respectively.
                    model.Converter.SettingFaultLevelUVLO = pmbus.readDouble(target, CommandWord.VIN_UV_FAULT_LIMIT, onError);
                    return model.Converter.SettingFaultLevelUVLO.upcast<double, object>();
                }),
                new PollingStepImpl((model, pmbus, onError) =>
                {
                    model.Converter.SettingWarningLevelUVLO = pmbus.readDouble(target, CommandWord.VIN_UV_WARN_LIMIT, onError);
                    return model.Converter.SettingWarningLevelUVLO.upcast<double, object>();
                }),
                new PollingStepImpl((model, pmbus, onError) =>
                {
                    model.Converter.SettingFaultLevelOVLO = pmbus.readDouble(target, CommandWord.VIN_OV_FAULT_LIMIT, onError);
                    return model.Converter.SettingFaultLevelOVLO.upcast<double, object>();
                }),
                new PollingStepImpl((model, pmbus, onError) =>
                {
                    model.Converter.SettingWarningLevelOVLO = pmbus.readDouble(target, CommandWord.VIN_OV_WARN_LIMIT, onError);
                    return model.Converter.SettingWarningLevelOVLO.upcast<double, object>();
                }),
                new PollingStepImpl((model, pmbus, onError) =>
                {
                    model.Converter.SettingFaultLevelOTP = pmbus.readDouble(target, CommandWord.OT_FAULT_LIMIT, onError);
                    return model.Converter.SettingFaultLevelOTP.upcast<double, object>();
                }),
                new PollingStepImpl((model, pmbus, onError) =>
                {
                    model.Converter.SettingWarningLevelOTP = pmbus.readDouble(target, CommandWord.OT_WARN_LIMIT, onError);
                    return model.Converter.SettingWarningLevelOTP.upcast<double, object>();
                }),
                new PollingStepImpl((model, pmbus, onError) =>
                {
                    model.Converter.VoutDroop = pmbus.readDouble(target, CommandWord.VOUT_DROOP, onError);
                    return model.Converter.VoutDroop.upcast<double, object>();
                }),
                new PollingStepImpl((model, pmbus, onError) =>
                {
                    // The raw double is wrapped in a SwitchingFrequency through map before being
                    // stored. The step result is then upcast from that type rather than from
                    // double.
                    model.Converter.SwitchingFrequency = pmbus.readDouble(target, CommandWord.FREQUENCY_SWITCH, onError).map(x => new SwitchingFrequency(x));
                    return model.Converter.SwitchingFrequency.upcast<SwitchingFrequency, object>();
                }),
                new PollingStepImpl((model, pmbus, onError) =>
                {
                    // Page 0 selection placed ahead of the four A-side limit and setpoint reads.
                    return pmbus.SelectPage(targetA, onError);
                }),
                new PollingStepImpl((model, pmbus, onError) =>
                {
                    model.Converter.SettingFaultLevelOVPA = pmbus.readDouble(target, CommandWord.VOUT_OV_FAULT_LIMIT, onError);
                    return model.Converter.SettingFaultLevelOVPA.upcast<double, object>();
                }),
                new PollingStepImpl((model, pmbus, onError) =>
                {
                    // The average over-current limit (IOUT_AVG_OC_FAULT_LIMIT) and the peak limit
                    // (IOUT_OC_FAULT_LIMIT) are stored separately as OCP and PeakOCP.
                    model.Converter.SettingFaultLevelOCPA = pmbus.readDouble(target, CommandWord.IOUT_AVG_OC_FAULT_LIMIT, onError);
                    return model.Converter.SettingFaultLevelOCPA.upcast<double, object>();
                }),
                new PollingStepImpl((model, pmbus, onError) =>
                {
                    model.Converter.SettingFaultLevelPeakOCPA = pmbus.readDouble(target, CommandWord.IOUT_OC_FAULT_LIMIT, onError);
                    return model.Converter.SettingFaultLevelPeakOCPA.upcast<double, object>();
                }),
                new PollingStepImpl((model, pmbus, onError) =>
                {
                    model.Converter.SettingOVA = pmbus.readDouble(target, CommandWord.VOUT_COMMAND, onError);
                    return model.Converter.SettingOVA.upcast<double, object>();
                }),
                new PollingStepImpl((model, pmbus, onError) =>
                {
                    // Page 1 selection placed ahead of the four B-side reads. The procedure ends
                    // with page 1 still selected.
                    return pmbus.SelectPage(targetB, onError);
                }),
                new PollingStepImpl((model, pmbus, onError) =>
                {
                    model.Converter.SettingFaultLevelOVPB = pmbus.readDouble(target, CommandWord.VOUT_OV_FAULT_LIMIT, onError);
                    return model.Converter.SettingFaultLevelOVPB.upcast<double, object>();
                }),
                new PollingStepImpl((model, pmbus, onError) =>
                {
                    model.Converter.SettingFaultLevelOCPB = pmbus.readDouble(target, CommandWord.IOUT_AVG_OC_FAULT_LIMIT, onError);
                    return model.Converter.SettingFaultLevelOCPB.upcast<double, object>();
                }),
                new PollingStepImpl((model, pmbus, onError) =>
                {
                    model.Converter.SettingFaultLevelPeakOCPB = pmbus.readDouble(target, CommandWord.IOUT_OC_FAULT_LIMIT, onError);
                    return model.Converter.SettingFaultLevelPeakOCPB.upcast<double, object>();
                }),
                new PollingStepImpl((model, pmbus, onError) =>
                {
                    // Last settings step; VOUT_COMMAND is stored as the B-side output voltage
                    // setpoint.
                    model.Converter.SettingOVB = pmbus.readDouble(target, CommandWord.VOUT_COMMAND, onError);
                    return model.Converter.SettingOVB.upcast<double, object>();
                })
            };
            return new PollingProcedureImpl(steps);
        }
    }
}
