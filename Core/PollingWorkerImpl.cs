/*
 * Drives converter polling over a PowerConversionModel through a polling state that walks
 * per-converter procedures step by step. PollOne advances one step per call and sets a step or
 * round event, which fits the PollingThread loop; the state persists between calls and is reset
 * when a pass ends. PollFull rebuilds the procedures when the number of connected converters
 * changes and then polls to completion, while PollSettings and PollRealtime poll to completion
 * with the existing procedures. A step throwing ConverterOfflineException resets that converter's
 * model instead of propagating.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Melmetix.Core.Exceptions;
using Melmetix.Core.Model;
using Melmetix.Util;
using log4net;

namespace Melmetix.Core
{
    public class PollingWorkerImpl : PollingWorker
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof(PollingWorkerImpl));

        private PMBusService pmbus;
        private PowerArchitectureDetector detector;
        private ConverterPoller poller;
        private List<PollingProcedurePackage> procedures;
        private PowerConversionPollingService pollingService;
        /// <summary>
        /// Stays None until the first PollOne and then holds the position between calls.
        /// </summary>
        private Option<PowerConversionPollingState> pollingState;

        public PollingWorkerImpl(int retry, PMBusService pmbus)
            : this(retry, pmbus, new ConverterPollerImpl())
        {
        }

        private int retry = 3;

        public PollingWorkerImpl(int retry, PMBusService pmbus, ConverterPoller poller)
        {
            this.retry = retry;
            this.pmbus = pmbus;
            this.detector = new PowerArchitectureDetectorImpl();
            this.poller = poller;
            this.pollingService = new PowerConversionPollingServiceImpl();
            this.procedures = new List<PollingProcedurePackage>();
            this.pollingState = Op.None<PowerConversionPollingState>();
        }

        public PowerConversionModel PollOne(PowerConversionModel model, MonitorRegistry registry, OnErrorAction onError, AutoResetEvent pollingStepCompleted, AutoResetEvent pollingRoundCompleted)
        {
            if (pollingState.isEmpty())
            {
                // The first call starts a detection state from the current procedures, which is an
                // empty list until PollFull has built them.
                pollingState = Op.Some(pollingService.StartDetect(model, procedures));
            }

            if (pollingState.get().isFirstStep())
            {
                logger.Debug("Polling Starts");
            }

            // Next may give no step, in which case nothing is polled but the state is still
            // advanced below.
            Option<PowerConversionPollingStep> next = pollingState.get().Next();
            PollNextStep(next, model, registry, onError, pollingStepCompleted, pollingRoundCompleted);

            return model;
        }

        private void PollNextStep(Option<PowerConversionPollingStep> next, PowerConversionModel model, MonitorRegistry registry, OnErrorAction onError, AutoResetEvent pollingStepCompleted, AutoResetEvent pollingRoundCompleted)
        {
            if (next.isDefined())
            {
                tryPollStep(next.get(), registry, onError);
            }


            PowerConversionPollingState oldState = pollingState.get();
            // The index is taken before advancing, so the round-end check below refers to the
            // converter just polled.
            Option<int> converterIndex = oldState.ConverterIndex();
            PowerConversionPollingState state = oldState.Advanced(procedures, pollingService.RefreshConverterPollingProcedure());
            // Counts as a round end only when a converter index exists and ConverterRoundEnded
            // returns true. A None at either point counts as false.
            bool isRoundEnded = converterIndex.map(i => {
                return state.ConverterRoundEnded(i).getOrElse(false);
            }).getOrElse(false);
            // Exactly one event is set per call, so a loop waiting on both always wakes.
            if (isRoundEnded)
            {
                pollingRoundCompleted.Set();
            }
            else
            {
                pollingStepCompleted.Set();
            }
            
            if (state.Ended())
            {
                logger.Debug("Polling Ends");
                // After a complete pass the model's architecture is refreshed and the state
                // restarts, so the next call begins a new pass.
                model.RefreshArchitecture();
                pollingState = Op.Some(state.Reset());
            }
            else
            {
                pollingState = Op.Some(state);
            }

            // Listeners are notified after every single step, not only at round ends.
            registry.notifyAll(model);
        }

        private void tryPollStep(PowerConversionPollingStep step, MonitorRegistry registry, OnErrorAction onError)
        {
            // Only ConverterOfflineException is caught. Any other exception propagates after the
            // finally block logs the step.
            try
            {
                step.GetStep().Poll(step.GetConverter(), pmbus, onError);
            }
            catch (ConverterOfflineException)
            {
                ResetConverter(step.GetConverter());
            }
            finally
            {
                string converterAddressInHex = step.GetConverter().Converter.SlaveAddress.map(x => string.Format("converter 0x{0:X2}", x))
                    .getOrElse("No converter defined");
                string indexed = string.Format("indexed {0}", step.GetConverterIndex());
                string cycle = string.Format("step {0}", step.GetStepIndex());
                string status = step.GetConverter().Converter.Online ? "online" : "offline";
                logger.DebugFormat("Polling {0} for {1} {2} taken. It is {3}", cycle, converterAddressInHex, indexed, status);
            }
            
        }

        private void ResetConverter(DCDCConverterModel model)
        {
            Entity.DCDCConverter converter = model.Converter;
            // Acts only on the transition to offline. A converter already marked offline is left
            // as it is.
            if (converter.Online)
            {
                Option<byte> address = converter.SlaveAddress;
                String addressInLogging = address.isDefined() ?
                    string.Format("{0:X2}", address.get()) :
                    "(no slave address defined)";
                logger.DebugFormat("Converter {0} reset after it is found to be offline", addressInLogging);
                model.Reset();
                converter.Online = false;
            }
        }

        public PowerConversionModel PollFull(PowerConversionModel model, MonitorRegistry registry, OnErrorAction onError, Action<byte> onConverterPolled, Action onCompleted)
        {
            logger.Debug("PollFull starts");
            refreshProcedures(model, detector);
            PollUntilCompleted(model, registry, onError, onConverterPolled, onCompleted, pollingService.StartPollFull(model, procedures));
            logger.Debug("PollFull ends");
            return model;
        }

        /// <summary>
        /// Counts the connected converters over all MAX_DCDC_CONVERTERS indices and rebuilds only
        /// when that count differs from procedures.Count. For example, a different set of connected
        /// indices with the same count keeps the current list.
        /// </summary>
        private void refreshProcedures(PowerConversionModel model, PowerArchitectureDetector detector)
        {
            int detectedCount = 0;
            for (int iConverter = 0; iConverter < PowerArchitecture.MAX_DCDC_CONVERTERS; iConverter++)
            {
                if (!model.ConverterAtIndex(iConverter).Converter.Connected)
                {
                    continue;
                }
                detectedCount++;
            }
            if (detectedCount != procedures.Count)
            {
                this.procedures = initProcedures(model, detector);
            }
        }

        /// <summary>
        /// Builds one package per connected converter, in index order, so the list position follows
        /// ascending converter index.
        /// </summary>
        private List<PollingProcedurePackage> initProcedures(PowerConversionModel model, PowerArchitectureDetector detector)
        {
            List<PollingProcedurePackage> newProcedures = new List<PollingProcedurePackage>();
            for (int iConverter = 0; iConverter < PowerArchitecture.MAX_DCDC_CONVERTERS; iConverter++)
            {
                if (!model.ConverterAtIndex(iConverter).Converter.Connected)
                {
                    continue;
                }
                DCDCConverterModel converter = model.ConverterAtIndex(iConverter);
                PollingProcedurePackage procedure = pollingService.PollingProcedures(converter, detector, poller);
                newProcedures.Add(procedure);
            }
            return newProcedures;
        }

        private PowerConversionModel PollUntilCompleted(PowerConversionModel model, MonitorRegistry registry, OnErrorAction onError, Action<byte> onConverterPolled, Action onCompleted, PowerConversionPollingState startedPollingState)
        {
            PowerConversionPollingState state = startedPollingState;

            // Loops until the state reports its end. When Next gives no step, the state is kept as
            // it is for the next pass.
            while (!state.Ended())
            {
				// The converter and its index are read before advancing, so the callback below
				// reports the converter whose round just finished.
				Option<DCDCConverterModel> converter = state.Converter();
                Option<int> converterIndex = state.ConverterIndex();
                Option<PowerConversionPollingStep> polling = state.Next();

                Option<PowerConversionPollingState> next = polling.map(step => {
                    tryPollStep(step, registry, onError);
                    return state.Advanced(procedures);
                });

                state = next.getOrElse(state);
                bool isRoundEnded = converterIndex.isDefined() ? 
                    state.ConverterRoundEnded(converterIndex.get()).getOrElse(false) : 
                    false;

                if (isRoundEnded && converter.isDefined())
                {
                    // Passes the slave address of the converter that completed its round.
                    onConverterPolled(converter.get().Converter.SlaveAddress.get());
                }
            }

            // onCompleted runs first and listeners are notified once, only after the whole run.
            onCompleted();
            registry.notifyAll(model);

            return model;
        }

        public PowerConversionModel PollSettings(PowerConversionModel model, int converterIndex, MonitorRegistry registry, OnErrorAction onError)
        {
            logger.Debug("PollSettings starts");
            PowerConversionModel result = PollUntilCompleted(model, registry, onError, pollingService.StartPollSettings(model, procedures));
            logger.Debug("PollSettings ends");
            return result;
        }

        private PowerConversionModel PollUntilCompleted(PowerConversionModel model, MonitorRegistry registry, OnErrorAction onError, PowerConversionPollingState startedPollingState)
        {
            // These overloads supply no-op callbacks, so settings and realtime runs report only
            // through the registry.
            Action<byte> onConverterPolled = address => { };
            Action onCompleted = () => { };
            return PollUntilCompleted(model, registry, onError, onConverterPolled, onCompleted, startedPollingState);
        }

        public PowerConversionModel PollRealtime(PowerConversionModel model, int converterIndex, MonitorRegistry registry, OnErrorAction onError)
        {
            logger.Debug("PollRealtime starts");
            PowerConversionModel result = PollUntilCompleted(model, registry, onError, pollingService.StartPollRealtime(model, procedures));
            logger.Debug("PollRealtime ends");
            return result;
        }
    }
}
