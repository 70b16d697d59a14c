using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using Melmetix.Core.Entity;
using Melmetix.Util;

namespace Melmetix.Core.UI
{
    /// <summary>
    /// The default implementation of initializer for the main program
    /// </summary>
    public class ProgramInitializerImpl : ProgramInitializer
    {
        private int pollTimeMs;
        private MainController controller;
        private Option<PollingThread> pollingThread;
        protected SystemConfiguration config;
        private UIInitializer uiInitializer;

        /// <summary>
        /// Handles the creator
        /// </summary>
        public void onCreate() 
        {
            // Starts empty so that onClose, if called before initialization completes, finds no
            // thread to stop.
            pollingThread = Option<PollingThread>.None();            
            config = new SystemConfiguration();
            pollTimeMs = config.PollTime;
            uiInitializer = new UIInitializerImpl();
            // Must come after config is assigned, because createController reads config.Retry.
            controller = createController();
        }

        /// <summary>
        /// Creates the MainController object.
        /// </summary>
        protected virtual MainController createController() 
        {
            return new MainController(config.Retry);
        }

        /// <summary>
        /// Starts the converter scan to detect the power architecture
        /// </summary>
        /// <param name="handler">The converter scan handler functions</param>
        public void onStartConverterScan (ConverterScanHandler handler)
        {
            const string FAILED_OPEN_PMBUS = "Failed to open PMBus";
            // When PMBus is not usable, detection is skipped and only the failure callback runs,
            // with a fixed message.
            if (controller.pmbusIsOk())
            {
                controller.DetectPowerArchitecture(handler);
            }
            else 
            {
                handler.OnFailedHandler(FAILED_OPEN_PMBUS);
            }
        }

        /// <summary>
        /// Initializes all converters to be able to start polling, regular settings and status update.
        /// </summary>
        /// <param name="handler">The converter initialization handler functions</param>
        public void onInitializeConverters(ConverterInitializationHandler handler) 
        {
            Action onCompleteInitialization = () =>
                {
                    // The polling thread is created only after the full poll reports completion,
                    // so polling never runs against converters that are not yet initialized.
                    pollingThread = Option<PollingThread>.Some(createPollingThread(controller));
                    handler.OnCompletedHandler();
                };
            controller.PollFull(handler.OnConverterPolledHandler, onCompleteInitialization);
        }

        private PollingThread createPollingThread(MainController controller) 
        {
            PollingThread thread = new PollingThread(pollTimeMs);
            // The thread starts immediately. Per the delegate signature, the first action receives
            // the step and round events, and the second asks the controller to record.
            thread.start(
                (AutoResetEvent pollingStepCompleted, AutoResetEvent pollingRoundCompleted) => 
                {
                    controller.Poll(pollingStepCompleted, pollingRoundCompleted);
                },
                () => { controller.RecordIfNecessary(); }
                );
            return thread;
        }

        /// <summary>
        /// Gets the title of the window
        /// </summary>
        /// <param name="prefix">The prefix of the title</param>
        /// <param name="assembly">The assembly object</param>
        /// <returns>The window title</returns>
        public string getWindowTitle (String prefix, Assembly assembly)
        {
            FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(assembly.Location);
            var version = fvi.FileVersion;
            return prefix + keep3VersionDigits(version);
        }

        private static string keep3VersionDigits(string version)
        {
            var versionNumbers = version.Split('.');
            return string.Join(".", versionNumbers.Take(3));
        }

        /// <summary>
        /// Loads all UI components
        /// </summary>
        /// <param name="monitorTab">The runtime monitoring tab</param>
        /// <param name="settingsTab">The power architecture settings tab</param>
        /// <param name="onConverterClicked">The click call-back function for converters</param>
        public void onLoad(MonitorUIComponent monitorTab, SettingsUIComponent settingsTab, Action<int> onConverterClicked) 
        {
            // The controller expands the converter before the caller's callback runs, so the
            // callback sees the expanded state. Both tabs share this one wrapper.
            Action<int> onConverterClickedWithController = (converterIndex) => 
            {
                controller.ExpandConverterAt(converterIndex);
                onConverterClicked(converterIndex);
            };
            uiInitializer.initMonitorTab(monitorTab, onConverterClickedWithController, controller, config);
            uiInitializer.initSettingsTab(settingsTab, controller, onConverterClickedWithController);
            // Runs after both tabs are initialized, so the controller is linked to tabs that are
            // already set up.
            uiInitializer.initController(controller, monitorTab, settingsTab);
        }

        /// <summary>
        /// Handles the closer
        /// </summary>
        public void onClose() 
        {
            if (!pollingThread.isEmpty())
            {
                pollingThread.get().stop();
            }
        }
    }
}
