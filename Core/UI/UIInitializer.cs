/*
 * Initializes the monitor tab, settings tab and main controller, each method receiving the other
 * parts it connects to, plus a converter click handler and configuration where needed.
 */
using Melmetix.Core.Entity;
using Melmetix.Util;
using System;

namespace Melmetix.Core.UI
{
    public interface UIInitializer
    {
        void initMonitorTab(MonitorUIComponent monitorTab, Action<int> onConverterClicked, MainController controller, SystemConfiguration config);

        void initSettingsTab(SettingsUIComponent settingsTab, MainController controller, Action<int> onConverterClicked);

        void initController(MainController controller, MonitorUIComponent monitorTab, SettingsUIComponent settingsTab);
    }
}
