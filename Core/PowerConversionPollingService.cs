/*
 * Builds per-converter polling procedure packages and starts a polling state for detection, full,
 * settings or realtime polling over a model and a list of packages.
 * RefreshConverterPollingProcedure returns a delegate with exactly the advancer signature that
 * PowerConversionPollingState.Advanced accepts.
 */
using Melmetix.Core.Entity;
using Melmetix.Core.Exceptions;
using Melmetix.Core.Model;
using Melmetix.Util;
using System;
using System.Collections.Generic;

namespace Melmetix.Core
{
    public interface PowerConversionPollingService
    {
        PollingProcedurePackage PollingProcedures(DCDCConverterModel converter, PowerArchitectureDetector detector, ConverterPoller poller);

        PowerConversionPollingState StartDetect(PowerConversionModel model, List<PollingProcedurePackage> procedures);

        PowerConversionPollingState StartPollFull(PowerConversionModel model, List<PollingProcedurePackage> procedures);

        PowerConversionPollingState StartPollSettings(PowerConversionModel model, List<PollingProcedurePackage> procedures);

        PowerConversionPollingState StartPollRealtime(PowerConversionModel model, List<PollingProcedurePackage> procedures);

        Func<ConverterPollingState, DCDCConverterModel, PollingProcedurePackage, ConverterPollingState>
               RefreshConverterPollingProcedure();
    }
}
