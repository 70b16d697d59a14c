/*
 * Records polled converter data to a CSV file at a set polling interval and reports the recording
 * state. RequestRecord stores the file and options, builds a fresh status and writes the header.
 * Each later update rebuilds the status and, while it says RECORDING, appends one row per
 * connected converter on every Frequency-th call. Every public action runs through the executor
 * and Do, so any exception sets the status to FAILED. The status is then pushed to the registered
 * UI items and to the after-update callback, together with the error or None.
 */
using Melmetix.Core.Entity;
using Melmetix.Core.Exceptions;
using Melmetix.Core.Model;
using Melmetix.MonitorControlLibrary;
using Melmetix.Util;
using System;

namespace Melmetix.Core
{
    public class MonitorDataRecorderImpl : MonitorDataRecorder, MonitorItem
    {
        /// <summary>
        /// Shared empty error value, passed to onAfterUpdate when an action succeeds.
        /// </summary>
        private static readonly Option<LGA80DException> NO_ERROR = Option<LGA80DException>.None();
        private SystemTimeProvider systemTimeProvider;
        private Action<MonitorItem, object> onAfterUpdate;
        private MonitorRegistry uiComponentsRegistry;
        private String monitorItemName = "NoName";
        private SynchronizedExecutor executor = new SynchronizedExecutorImpl();
        /// <summary>
        /// Counts updates since the last write, cycling from 0 to Frequency-1; a write happens only
        /// at 0.
        /// </summary>
        private int pollingsSinceLastSave;
        private MonitorDataRecordFile recordFile;
        private RecordingOptions options;
        private RecordingStatus status;

        public MonitorDataRecorderImpl() : this(new SystemTimeProviderImpl()) { }

        public MonitorDataRecorderImpl(SystemTimeProvider systemTimeProvider)
        {
            this.systemTimeProvider = systemTimeProvider;
            uiComponentsRegistry = new MonitorRegistryImpl();
            status = RecordingStatus.READY;
        }

        public string MonitorItemName
        {
            get { return monitorItemName; }
            set { monitorItemName = value; }
        }

        public void SetOnAfterUpdate(Action<MonitorItem, object> onAfterUpdate) => this.onAfterUpdate = onAfterUpdate;

        public void RegisterStatusUI(MonitorItemList recordingUI) => uiComponentsRegistry.register(recordingUI);

        public void RequestRecord(MonitorDataRecordFile recordFile, RecordingOptions options)
        {
            PerformActionWithNotificationAndErrorHandling(() =>
            {
                pollingsSinceLastSave = 0;
                this.options = options;
                this.recordFile = recordFile;
                status = new RecordingStatus(options, systemTimeProvider);
                // The header is written with Open(false), so any existing file is overwritten
                // before recording starts.
                WriteHeader(recordFile);
            });
        }

        private void PerformActionWithNotificationAndErrorHandling(Action action)
        {
            executor.Execute(() =>
            {
                Do(action);
            });
        }

        private void Do(Action action)
        {
            Option<LGA80DException> error = NO_ERROR;
            try
            {
                action();
            }
            catch (Exception ex)
            {
                // After a failure, update stays idle until RequestRecord builds a new status; the
                // same holds for READY after Reset.
                status = RecordingStatus.FAILED;
                var exception = new GeneralLGA80DException("Data recording failed. Reason: " + ex.Message);
                error = Option<LGA80DException>.Some(exception);
            }
            finally
            {
                uiComponentsRegistry.notifyAll(status);
                // This call is unconditional, so SetOnAfterUpdate must have been called before any
                // action runs.
                onAfterUpdate(this, error);
            }
        }

        private void WriteHeader(MonitorDataRecordFile recordFile)
        {
            recordFile.Open(false);
            try
            {
                recordFile.WriteHeader();
            }
            finally
            {
                // Close runs in finally, so the file is released even if writing the header
                // throws; the exception still reaches Do.
                recordFile.Close();
            }
        }

        public void update(object value)
        {
            PerformActionWithNotificationAndErrorHandling(() =>
            {
                TryUpdate(value);
            });
        }

        private void TryUpdate(object value)
        {
            if (needToUpdateStatus())
            {
                // The status is recomputed from the stored options and time provider on every
                // update, and only that new state decides whether a row is written.
                status = new RecordingStatus(options, systemTimeProvider);
                recordIfNecessary(value);
            }
        }

        private bool needToUpdateStatus()
        {
            RecordingStatus.State currentStatus = status.CurrentState;
            return currentStatus != RecordingStatus.State.READY
                && currentStatus != RecordingStatus.State.FAILED;
        }

        private void recordIfNecessary(object value)
        {
            if (status.CurrentState == RecordingStatus.State.RECORDING)
            {
                if (needToRecord())
                {
                    recordFile.Open(true);
                    try
                    {
                        // A value that is not a PowerConversionModel becomes null and fails inside
                        // RecordConverters, which Do turns into FAILED.
                        RecordConverters(value as PowerConversionModel);
                    }
                    finally
                    {
                        recordFile.Close();
                    }
                }

                // With Frequency 3 the counter runs 0 (write), 1, 2, 0 (write), so every third
                // RECORDING update writes. A Frequency of 0 throws DivideByZeroException, which is
                // handled as a failure.
                pollingsSinceLastSave = (pollingsSinceLastSave + 1) % options.Frequency;
            }
        }

        private bool needToRecord() => pollingsSinceLastSave == 0;

        private void RecordConverters(PowerConversionModel model)
        {
            // Scans every converter slot up to the architecture maximum and writes a row only for
            // connected ones, in slot order.
            for (int i = 0; i < PowerArchitecture.MAX_DCDC_CONVERTERS; i++)
            {
                if (model.ConverterAtIndex(i).Converter.Connected)
                {
                    recordFile.AppendRecord(model.ConverterAtIndex(i));
                }
            }
        }

        public void Reset()
        {
            PerformActionWithNotificationAndErrorHandling(() =>
            {
                // READY makes later updates idle until the next RequestRecord.
                status = RecordingStatus.READY;
            });
        }
    }
}
