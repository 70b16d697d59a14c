/*
 * Defines the polling layer. A PollingStep polls one converter model through a PMBusService. A
 * PollingProcedure is an indexable sequence of steps that can also append a whole other procedure.
 * A PollingWorker drives polling over a PowerConversionModel: one step at a time, as a full pass,
 * or for one converter's settings or realtime values. PowerConversionPollingState tracks the
 * position across converters and steps; its Advanced, Reset and UpdatedConverterPollingState
 * methods return a state, so callers continue from the returned object.
 */
using Melmetix.Core.Entity;
using Melmetix.Core.Exceptions;
using Melmetix.Core.Model;
using Melmetix.Util;
using System;
using System.Collections.Generic;
using System.Threading;

namespace Melmetix.Core
{
    public interface PollingStep
    {
        void Poll(DCDCConverterModel model, PMBusService pmbus, OnErrorAction onError);
    }

    public interface PollingProcedure
    {
        void Append(PollingStep step);

        void Append(PollingProcedure procedure);

        int Count { get; }

        PollingStep Step(int index);

        List<PollingStep> GetAll();
    }

    public interface PollingWorker
    {
        /// <summary>
        /// Takes two AutoResetEvent handles, one for a completed step and one for a completed
        /// round, which another thread can wait on.
        /// </summary>
        PowerConversionModel PollOne(PowerConversionModel model, MonitorRegistry registry, OnErrorAction onError, AutoResetEvent pollingStepCompleted, AutoResetEvent pollingRoundCompleted);

        /// <summary>
        /// Calls onConverterPolled with a byte for each polled converter and onCompleted at the
        /// end.
        /// </summary>
        PowerConversionModel PollFull(PowerConversionModel model, MonitorRegistry registry, OnErrorAction onError, Action<byte> onConverterPolled, Action onCompleted);

        PowerConversionModel PollSettings(PowerConversionModel model, int converterIndex, MonitorRegistry registry, OnErrorAction onError);

        PowerConversionModel PollRealtime(PowerConversionModel model, int converterIndex, MonitorRegistry registry, OnErrorAction onError);
    }

    public interface PowerConversionPollingStep
    {
        PollingStep GetStep();

        DCDCConverterModel GetConverter();

        int GetConverterIndex();

        int GetStepIndex();
    }

    public interface PowerConversionPollingState
    {
        PowerConversionPollingState Advanced(List<PollingProcedurePackage> procedures);

        /// <summary>
        /// This overload takes an advancer that maps a converter's polling state, its model and its
        /// procedure package to a new ConverterPollingState.
        /// </summary>
        PowerConversionPollingState Advanced(List<PollingProcedurePackage> procedures, Func<ConverterPollingState, DCDCConverterModel, PollingProcedurePackage, ConverterPollingState> advancer);

        PowerConversionPollingState Reset();

        Option<PowerConversionPollingStep> Next();

        bool isFirstStep();

        /// <summary>
        /// The answer is wrapped in an Option, so "no answer" is distinct from false.
        /// </summary>
        Option<bool> ConverterRoundEnded(int converterIndex);

        bool Ended();

        Option<DCDCConverterModel> Converter();

        Option<int> ConverterIndex();

        Option<int> StepIndex();

        Option<ConverterPollingState> GetConverterPollingState(int converterIndex);

        PowerConversionPollingState UpdatedConverterPollingState(int converterIndex, DCDCConverterModel converter, ConverterPollingState state);
    }
}
