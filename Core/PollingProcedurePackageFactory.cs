/*
 * Builds the polling procedure package for one slave address. Detection is a one-step procedure
 * wrapped around the given detector, while the online-check, full, settings and realtime
 * procedures come from the poller for that address.
 */
using log4net;
using System;
using System.Collections.Generic;
using Melmetix.Core.Model;
using Melmetix.Util;

namespace Melmetix.Core
{
    public class PollingProcedurePackageFactory
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof(PollingProcedurePackageFactory));

        public static PollingProcedurePackage Create(byte slaveAddress, PowerArchitectureDetector detector, ConverterPoller poller)
        {
            PollingProcedure detect = detectProcedure(detector);
            PollingProcedure checkOnline = poller.GetCheckOnlinePollingProcedure(slaveAddress);
            PollingProcedure full = poller.GetFullPollingProcedure(slaveAddress);
            PollingProcedure settings = poller.GetSettingsPollingProcedure(slaveAddress);
            PollingProcedure realtime = poller.GetRealTimePollingProcedure(slaveAddress);
            return new PollingProcedurePackage(detect, checkOnline, full, settings, realtime);
        }

        private static PollingProcedure detectProcedure(PowerArchitectureDetector detector)
        {
            PollingStep poll = detectStep(detector);
            List<PollingStep> steps = new List<PollingStep>(new PollingStep[] { poll });

            return new PollingProcedureImpl(steps);
        }

        private static PollingStep detectStep(PowerArchitectureDetector detector)
        {
            return new PollingStepImpl((DCDCConverterModel m, PMBusService pmbus, OnErrorAction onError) =>
            {
                detector.DetectConverter(pmbus, m.Converter, onError);
                // Calling SlaveAddress.get() here requires the converter's address to be defined.
                logger.DebugFormat("DetectConverter at {0}. Phases=({1}, {2}), UserGlobalConfig={3}, OutputType={4}", 
                    m.Converter.SlaveAddress.get(), m.Converter.PhaseA, m.Converter.PhaseB, m.Converter.UserGlobalConfiguration, m.Converter.OutputType);
                // The step's result is the detected user global configuration, so an undefined
                // configuration makes the step's result empty.
                return m.Converter.UserGlobalConfiguration.upcast();
            });
        }
    }
}
