using Melmetix.Core.Exceptions;
using Melmetix.Core.Model;
using Melmetix.Util;
using System;
using System.Reflection;

namespace Melmetix.Core.UI
{
    public interface ProgramInitializer
    {
        void onCreate();

        /// <summary>
        /// Detects converters. When they are detected, the onConverterScanned function
        /// of the controller will be called.
        /// </summary>
        /// <param name="handler">The handler for the converter scan</param>
        void onStartConverterScan(ConverterScanHandler handler);

        /// <summary>
        /// Takes its own handler type, separate from the converter scan handler.
        /// </summary>
        void onInitializeConverters(ConverterInitializationHandler handler);

        String getWindowTitle(String prefix, Assembly assembly);

        /// <summary>
        /// Receives both tabs and the converter click handler together at load time.
        /// </summary>
        void onLoad(MonitorUIComponent monitorTab, SettingsUIComponent settingsTab, Action<int> onConverterClicked);

        void onClose();
    }
}
