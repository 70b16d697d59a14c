/*
 * Coordinates a PMBus-connected power conversion system. It owns the bus service, the current
 * model of detected converters, the monitor registries that display that model, and the data
 * recorder. The constructor opens the bus and routes recorder errors into the error registry.
 * Detection, polling, enable, disable, configuration, restore, fault reset, recording and
 * architecture changes are passed to one synchronized executor, and most of them update or replace
 * the model and then notify the registry. Configure, restore and reset act on the master alone for
 * a two-output converter and on each rail converter otherwise.
 */
using System;
using Melmetix.Util;
using log4net;
using System.Threading;
using Melmetix.Core.Model;
using Melmetix.Core.Entity;
using Melmetix.Core.Exceptions;
using Melmetix.MonitorControlLibrary;
using Melmetix.Core.Util;

namespace Melmetix.Core
{
    public class MainController
    {
        private SettingsStore settingsStore;
        private PowerConversionModel model;
        private MonitorRegistry registry;
        /// <summary>
        /// A separate registry that receives only formatted errors, fed through onError.
        /// </summary>
        private MonitorRegistry registryErrors;
        private PMBusService pmbus;
        private PollingWorker pollingWorker;
        private ILog logger = LogManager.GetLogger(typeof(MainController));
        /// <summary>
        /// The public operations below hand their work to this executor instead of using the bus
        /// directly.
        /// </summary>
        private SynchronizedExecutor executor = new SynchronizedExecutorImpl();
        private MonitorDataRecorder recorder;
        /// <summary>
        /// Shared by every bus operation here; each LGA80DException it receives is formatted and
        /// sent to the error registry.
        /// </summary>
        private OnErrorAction onError;

        public MainController(int retry)
            : this(retry,  new PMBusI2CWrapperImpl())
        {
        }

        public MainController(int retry, PMBusI2CWrapper pmbusWrapper)
        {
            settingsStore = new SettingsStore(true);
            
            registry = new MonitorRegistryImpl();
            registryErrors = new MonitorRegistryImpl();
            PMBusAdapter adapter = new PMBusAdapterBuilder().WithPMBus(pmbusWrapper).WithRetryCount(retry).Build();
            pmbus = new PMBusServiceImpl(adapter);
            // The bus is opened once, here; pmbusIsOk reports whether it is open.
            pmbus.Open();

            // The worker uses the same retry count and bus as the adapter; SetPollingWorker can
            // replace it later.
            pollingWorker = new PollingWorkerImpl(retry, pmbus);

            recorder = new MonitorDataRecorderImpl();

            model = new PowerConversionModel();
            onError = CreateOnErrorAction();

            // After each recorder update, the second argument is checked: a non-empty
            // Option<LGA80DException> goes to onError, and any other object is ignored.
            recorder.SetOnAfterUpdate((MonitorItem r, object obj) =>
            {
                if (obj is Option<LGA80DException>)
                {
                    Option<LGA80DException> exception = obj as Option<LGA80DException>;
                    if (!exception.isEmpty())
                    {
                        onError.Execute(exception.get());
                    }
                }
            });
        }

        private OnErrorAction CreateOnErrorAction()
        {
            return new OnErrorAction((LGA80DException error) =>
            {
                registryErrors.notifyAll(error.Format());
            });
        }

        public void RegisterErrorListMonitor(MonitorItemList items)
        {
            registryErrors.register(items);
        }

        public bool pmbusIsOk()
        {
            return this.pmbus.Opened;
        }

        public void DetectPowerArchitecture(ConverterScanHandler handler)
        {
            executor.Execute(() =>
            {
                PowerArchitectureDetector detector = new PowerArchitectureDetectorImpl();
                Option<PowerConversionModel> result = detector.Detect(pmbus, handler);
                // An empty detection result replaces the model with a fresh empty one.
                model = result.getOrElse(new PowerConversionModel());
            });
        }

        public void RegisterMonitorItems(MonitorItemList items)
        {
            // Newly registered items receive the current model at once, without waiting for the
            // next change.
            registry.register(items);
            registry.notifyAll(model);
        }

        public PowerConversionModel Model { get { return model; } set { this.model = value; } }

        public void SetPollingWorker(PollingWorker worker)
        {
            this.pollingWorker = worker;
        }

        /// ========== Main control operation should be serialized through executor =================

        public void ExpandConverterAt(int converterIndex)
        {
            executor.Execute(() =>
            {
                model.ExpandConverterWithIndex(converterIndex);
                registry.notifyAll(model);
            });
        }

        public void Poll(AutoResetEvent pollingStepCompleted, AutoResetEvent pollingRoundCompleted)
        {
            executor.Execute(() =>
            {
                // The worker returns the updated model, which replaces the current one.
                model = pollingWorker.PollOne(model, registry, onError, pollingStepCompleted, pollingRoundCompleted);
            });
        }

        public void RecordIfNecessary()
        {
            // Runs on the caller's thread, not through the executor.
            recorder.update(model);
        }

        public void PollFull(Action<byte> onConverterPolled, Action onCompleted)
        {
            executor.Execute(() =>
            {
                model = pollingWorker.PollFull(model, registry, onError, onConverterPolled, onCompleted);
            });
        }

        public void Enable(EnableDelayList delayList)
        {
            logger.DebugFormat("Going to enable converters: {0}", delayList);

            ConverterEnabler enabler = new ConverterEnablerImpl();

            executor.Execute(() =>
            {
                enabler.Enable(delayList, pmbus, onError, new OnSuccessOrFailure((SuccessOrFailure successOrFailure) =>
                {
                    if (successOrFailure.Succeeded)
                    {
                        logger.DebugFormat("Enable done successfully");
                    }
                    else
                    {
                        logger.DebugFormat("Enable fails with problem {0}", successOrFailure.Error.ToString());
                    }
                }));
	            // The registry is notified after the enable call returns, whatever the outcome;
	            // the outcome itself is only logged.
	            registry.notifyAll(model);
            });
        }

        public void Disable(EnableDelayList delayList)
        {
            logger.DebugFormat("Going to disable converters");

            ConverterDisabler disabler = new ConverterDisablerImpl();

            executor.Execute(() =>
            {
                disabler.Disable(delayList, pmbus, onError, new OnSuccessOrFailure((SuccessOrFailure successOrFailure) =>
                {
                    if (successOrFailure.Succeeded)
                    {
                        logger.DebugFormat("Disable done for successfully");
                    }
                    else
                    {
                        logger.DebugFormat("Disable fails with problem {0}", successOrFailure.Error.ToString());
                    }
                }));

                registry.notifyAll(model);
            });
        }

        public void ChangeOnOffConfig(bool byPinOnly)
        {
            logger.DebugFormat("Going to change on/ off config to By Pin Only {0}", byPinOnly);

            OnOffConfigWriter writer = new OnOffConfigWriterImpl();

            executor.Execute(() =>
            {
                // Walks converter slots from index 0 and stops at the first unconnected one, so
                // converters after a gap are left unchanged.
                for (int converterIndex = 0; converterIndex < PowerArchitecture.MAX_DCDC_CONVERTERS; converterIndex++)
                {
                    DCDCConverterModel converter = model.ConverterAtIndex(converterIndex);
                    if (!converter.Converter.Connected)
                    {
                        break;
                    }

                    // An undefined address falls back to 0xFF.
                    byte address = converter.Converter.SlaveAddress.getOrElse(0xFF);

                    logger.DebugFormat("Going to set On/Off config at {0:X2}({1}) to PIN only ({2})", address, converterIndex, byPinOnly);

                    writer.SetOnOffConfig(byPinOnly, PMBusTarget.create(address), pmbus, onError, new OnSuccessOrFailure((SuccessOrFailure successOrFailure) =>
                    {
                        if (successOrFailure.Succeeded)
                        {
                            // Only on success are the PIN-only flags of both outputs stored in the
                            // model and the EnableOutputByPinOnly item notified.
                            converter.EnableOutputAByPinOnly = Option<bool>.Some(byPinOnly);
                            converter.EnableOutputBByPinOnly = Option<bool>.Some(byPinOnly);
                            registry.notify("EnableOutputByPinOnly", model);
                        }
                    }));
                }
                
                registry.notifyAll(model);
            });
        }
        
        public void ConfigureConverter(int converterIndex, ConverterSettings settings, Action<Option<ErrorItem>> onFailure)
        {
            executor.Execute(() =>
            {
                ConverterSetter setter = new ConverterSetterImpl(settingsStore);
                DCDCConverterModel master = model.ConverterAtIndex(converterIndex);
                ConfigureMaster(master, setter, settings, onFailure);
                // The converter's settings are polled again after the write attempt, whether or
                // not it succeeded.
                pollingWorker.PollSettings(model, converterIndex, registry, onError);
            });
        }
        
        private void ConfigureMaster(DCDCConverterModel master, ConverterSetter setter, ConverterSettings settings, Action<Option<ErrorItem>> onFailure)
        {
            // A two-output converter is configured as one unit at rail index 0; other types are
            // configured rail by rail.
            if (master.Converter.OutputType == OutputType.TWO)
            {
                setter.Configure(0, master, settings, pmbus, onError, CompletionHandler(onFailure));
            }
            else
            {
                ConfigureMultiRailMaster(master, setter, settings, onFailure);
            }
        }

        private void ConfigureMultiRailMaster(DCDCConverterModel master, ConverterSetter setter, ConverterSettings settings, Action<Option<ErrorItem>> onFailure)
        {
            int index = master.RailConverters.Count-1;
            foreach (DCDCConverterModel converter in master.RailConverters)
            {
                setter.Configure(index, converter, settings, pmbus, onError, CompletionHandler(onFailure));
            }
        }

        private OnSuccessOrFailure CompletionHandler(Action<Option<ErrorItem>> onFailure)
        {
            // onFailure also serves as the completion callback: on success it receives None after
            // the registry is refreshed, and on failure it receives an error item.
            return new OnSuccessOrFailure((SuccessOrFailure result) =>
            {
                if (result.Succeeded)
                {
                    refresh();
                    onFailure(Option<ErrorItem>.None());
                }
                else
                {
                    onFailure(ExecuteResultAsErrorItem(result));
                }
            });
        }

        private void refresh()
        {
            registry.notifyAll(model);
        }

        private Option<ErrorItem> ExecuteResultAsErrorItem(SuccessOrFailure result)
        {
            Option<ErrorItem> item = Option<ErrorItem>.None();
            if (!result.Succeeded)
            {
                Exception exception = result.Error;
                // Errors of any other type are wrapped so that they format the same way.
                LGA80DException lga80Exception = exception is LGA80DException ? exception as LGA80DException : new LGA80DException(exception);
                item = Option<ErrorItem>.Some(lga80Exception.Format());
            }
            return item;
        }

        public void RestoreSettings(int converterIndex, Action<Option<ErrorItem>> onFailure)
        {
            executor.Execute(() =>
            {
                SimpleConverterCommander commander = new SimpleConverterCommanderImpl(settingsStore);
                DCDCConverterModel master = model.ConverterAtIndex(converterIndex);
                RestoreMaster(master, commander, onFailure);
                pollingWorker.PollSettings(model, converterIndex, registry, onError);
            });
        }

        private void RestoreMaster(DCDCConverterModel master, SimpleConverterCommander commander, Action<Option<ErrorItem>> onFailure)
        {
            if (master.Converter.OutputType == OutputType.TWO)
            {
                commander.Restore(master, pmbus, onError, CompletionHandler(onFailure));
            }
            else
            {
                RestoreMultiRailMaster(master, commander, onFailure);
            }
        }

        private void RestoreMultiRailMaster(DCDCConverterModel master, SimpleConverterCommander commander, Action<Option<ErrorItem>> onFailure)
        {
            foreach(DCDCConverterModel converter in master.RailConverters)
            {
                commander.Restore(converter, pmbus, onError, CompletionHandler(onFailure));
            }
        }

        public void ResetFault(int converterIndex, Action<Option<ErrorItem>> onFailure)
        {
            executor.Execute(() =>
            {
                SimpleConverterCommander commander = new SimpleConverterCommanderImpl(settingsStore);
                DCDCConverterModel master = model.ConverterAtIndex(converterIndex);
                ResetMaster(master, commander, onFailure);
                    
                // After a reset, realtime values are polled instead of settings.
                pollingWorker.PollRealtime(model, converterIndex, registry, onError);
            });
        }

        private void ResetMaster(DCDCConverterModel master, SimpleConverterCommander commander, Action<Option<ErrorItem>> onFailure)
        {
            if (master.Converter.OutputType == OutputType.TWO)
            {
                commander.ResetFault(master, pmbus, onError, CompletionHandler(onFailure));
            }
            else
            {
                ResetMultiRailMaster(master, commander, onFailure);
            }
        }

        private void ResetMultiRailMaster(DCDCConverterModel master, SimpleConverterCommander commander, Action<Option<ErrorItem>> onFailure)
        {
            foreach (DCDCConverterModel converter in master.RailConverters)
            {
                commander.ResetFault(converter, pmbus, onError, CompletionHandler(onFailure));
            }
        }

        public void Record(string path, RecordingOptions options)
        {
            executor.Execute(() =>
            {
                // Each request gets a new record file object for the given path.
                recorder.RequestRecord(new MonitorDataRecordFileImpl(path), options);
            });
        }

        public void ResetRecording()
        {
            executor.Execute(() =>
            {
                recorder.Reset();
            });
        }

        public void RegisterRecordingUIComponents(MonitorItemList items)
        {
            recorder.RegisterStatusUI(items);
        }

        public void ChangePowerArchitecture(PowerArchitectureConfiguration config, Action<Option<ErrorItem>> onFailure)
        {
            executor.Execute(() =>
            {
                PowerArchitectureConfigurer configurer = new PowerArchitectureConfigurerImpl(settingsStore);

                OnSuccessOrFailure completionHandler = CompleteChangePowerArchitectureHandler(onFailure, configurer, config);
                
                // The handler refreshes the architecture once configuration completes; afterwards
                // the expanded converter's realtime values are polled and the architecture is
                // refreshed again.
                configurer.Configure(config, pmbus, onError, completionHandler);
                
                pollingWorker.PollRealtime(model, model.ExpandedConverterIndex, registry, onError);

                model.RefreshArchitecture();
            });
        }

        private OnSuccessOrFailure CompleteChangePowerArchitectureHandler(Action<Option<ErrorItem>> onFailure, PowerArchitectureConfigurer configurer, PowerArchitectureConfiguration config)
        {
            return new OnSuccessOrFailure((SuccessOrFailure result) =>
            {
                // The architecture refresh runs on both success and failure; only success also
                // refreshes the registry.
                configurer.RefreshPowerArchitecture(config, model);
                model.RefreshArchitecture();

                if (result.Succeeded)
                {
                    refresh();
                    onFailure(Option<ErrorItem>.None());
                }
                else
                {
                    onFailure(ExecuteResultAsErrorItem(result));
                }
            });
        }
    }
}
