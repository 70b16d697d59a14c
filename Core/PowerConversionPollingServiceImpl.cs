/*
 * Builds the polling states that drive converter polling and decides how each converter's
 * procedure changes as polling goes on. Each converter with a slave address gets a package of
 * procedures. The Start methods pick one kind of procedure from each package for every connected
 * converter. RefreshConverterPollingProcedure returns an advancer that moves a converter between
 * online checks, full polling and realtime polling, depending on whether the converter is online.
 */
using Melmetix.Core.Model;
using Melmetix.Util;
using log4net;
using System;
using System.Collections.Generic;


namespace Melmetix.Core
{
    public class PowerConversionPollingServiceImpl : PowerConversionPollingService
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof(PowerConversionPollingServiceImpl));


        public PollingProcedurePackage PollingProcedures(DCDCConverterModel converter, PowerArchitectureDetector detector, ConverterPoller poller)
        {
            // A converter without a slave address gets an empty package instead of one built for
            // an address.
            Option<PollingProcedurePackage> packageOption = converter.Converter.SlaveAddress.map(address =>
                PollingProcedurePackageFactory.Create(address, detector, poller)
            );
            return packageOption.getOrElse(new PollingProcedurePackage());
        }

        public PowerConversionPollingState StartDetect(PowerConversionModel model, List<PollingProcedurePackage> procedures)
        {
            // The four Start methods differ only in which procedure they take from each package,
            // and none of them continues after its round.
            bool continueAfterRound = false;
            Func<PollingProcedurePackage, PollingProcedure> f = package => package.Detect;
            return PowerConversionPollingStateFactory.Create(model, continueAfterRound, procedures, f);
        }

        public PowerConversionPollingState StartPollFull(PowerConversionModel model, List<PollingProcedurePackage> procedures)
        {
            bool continueAfterRound = false;
            Func<PollingProcedurePackage, PollingProcedure> f = package => package.Full;
            return PowerConversionPollingStateFactory.Create(model, continueAfterRound, procedures, f);
        }

        public PowerConversionPollingState StartPollSettings(PowerConversionModel model, List<PollingProcedurePackage> procedures)
        {
            bool continueAfterRound = false;
            Func<PollingProcedurePackage, PollingProcedure> f = package => package.Settings;
            return PowerConversionPollingStateFactory.Create(model, continueAfterRound, procedures, f);
        }

        public PowerConversionPollingState StartPollRealtime(PowerConversionModel model, List<PollingProcedurePackage> procedures)
        {
            bool continueAfterRound = false;
            Func<PollingProcedurePackage, PollingProcedure> f = package => package.Realtime;
            return PowerConversionPollingStateFactory.Create(model, continueAfterRound, procedures, f);
        }

        public Func<ConverterPollingState, DCDCConverterModel, PollingProcedurePackage, ConverterPollingState> RefreshConverterPollingProcedure()
        {
            Func<ConverterPollingState, DCDCConverterModel, PollingProcedurePackage, ConverterPollingState> advancer =
                (current, converter, package) =>
                {
                    Entity.DCDCConverter entityConverter = converter.Converter;
                    Option<byte> slaveAddress = entityConverter.SlaveAddress;
                    // Used only in log messages; with no address the log reads "0x(no slave
                    // address defined)".
                    string output = slaveAddress.isDefined() ? string.Format("{0:X2}", slaveAddress.get()) : "(no slave address defined)";

                    // The state is advanced first, and the decisions below look at the advanced
                    // state together with the converter's current online flag.
                    ConverterPollingState advanced = current.Advanced();
                    bool pollingStartedAndOfflineAndNotCheckingOnline = !entityConverter.Online && !advanced.IsCheckingOnline();
                    bool pollingEndedAndOffline = !entityConverter.Online && advanced.Ended();
                    bool pollingStartedAndOnlineAndCheckingOnline = entityConverter.Online && advanced.IsCheckingOnline();
                    bool pollingEndedAndOnline = entityConverter.Online && !advanced.IsCheckingOnline() && advanced.Ended();
                    // Offline takes priority over the other cases. An offline converter is sent to
                    // the online check unless it is already checking and the check has not yet
                    // ended, in which case the check simply continues.
                    bool offline = pollingStartedAndOfflineAndNotCheckingOnline || pollingEndedAndOffline;
                    bool onlineAndChecking = pollingStartedAndOnlineAndCheckingOnline;
                    bool onlineAndEnded = pollingEndedAndOnline;
                    if (offline)
                    {
                        logger.Debug(string.Format("Going to check online for converter 0x{0}", output));
                        // The online check is installed with the flag set to true; the other
                        // procedures get false.
                        return advanced.Changed(package.CheckOnline, true);
                    } else if (onlineAndChecking)
                    {
                        logger.Debug(string.Format("Going to perform full polling for converter 0x{0}", output));
                        // A converter that is found online during its online check gets a full
                        // poll first.
                        return advanced.Changed(package.Full, false);
                    } else if (onlineAndEnded)
                    {
                        logger.Debug(string.Format("Going to perform realtime polling for converter 0x{0}", output));
                        // Once an online converter ends a non-check procedure, it switches to
                        // realtime polling. The sequence is check online, then full, then
                        // realtime, and each later end of realtime polling restarts realtime.
                        return advanced.Changed(package.Realtime, false);
                    } else
                    {
                        logger.Debug(string.Format("Going to continue polling for converter 0x{0}", output));
                        return advanced;
                    }
                };
            return advancer;
        }
    }
}
