/*
 * Wires the monitor and settings tabs to MainController. Each tab handler is a delegate that
 * passes its arguments unchanged to one controller method, so the tabs keep a reference to the
 * controller given here. initController goes the other way: it registers the tabs' monitor items,
 * recording UI and error list with the controller.
 */
using Melmetix.Core.Entity;
using Melmetix.Core.Model;
using Melmetix.MonitorControlLibrary;
using Melmetix.Util;
using System;
namespace Melmetix.Core.UI
{
    public class UIInitializerImpl : UIInitializer
    {
        public void initMonitorTab(MonitorUIComponent monitorTab, Action<int> onConverterClicked, MainController controller, SystemConfiguration config)
        {
            monitorTab.SetOnConverterClicked(onConverterClicked);
            monitorTab.SetOnEnable(delegate(Util.EnableDelayList delayList)
            {
                controller.Enable(delayList);
            });
            monitorTab.SetOnDisable(delegate(Util.EnableDelayList delayList)
            {
                controller.Disable(delayList);
            });
            monitorTab.SetOnChangeOnOffConfig(delegate(bool byPinOnly)
            {
                controller.ChangeOnOffConfig(byPinOnly);
            });
            monitorTab.SetOnStartRecording(delegate(string path, RecordingOptions options)
            {
                controller.Record(path, options);
            });
            monitorTab.SetOnResetRecording(delegate
            {
                controller.ResetRecording();
            });
            // The error list size comes from the system configuration rather than from a fixed
            // number.
            monitorTab.ErrorListCapacity = config.ErrorBufferSize;
        }
        public void initSettingsTab(SettingsUIComponent settingsTab, MainController controller, Action<int> onConverterClicked)
        {
            settingsTab.setOnSet(delegate(int index, ConverterSettings settings, Action<Option<ErrorItem>> onFailure)
            {
                controller.ConfigureConverter(index, settings, onFailure);
            });
            settingsTab.setOnRestore(delegate(int index, Action<Option<ErrorItem>> onFailure)
            {
                controller.RestoreSettings(index, onFailure);
            });
            settingsTab.setOnResetFault(delegate(int index, Action<Option<ErrorItem>> onFailure)
            {
                controller.ResetFault(index, onFailure);
            });
            // Clicks on a converter go to the given callback, not to the controller.
            settingsTab.SetOnConverterClicked(onConverterClicked);
            settingsTab.SetOnConfigureArchitecture(delegate(PowerArchitectureConfiguration config, Action<Option<ErrorItem>> onFailure)
            {
                controller.ChangePowerArchitecture(config, onFailure);
            });
        }
        public void initController(MainController controller, MonitorUIComponent monitorTab, SettingsUIComponent settingsTab)
        {
            // Monitor tab items and settings tab items are joined with Append into one list, so
            // they are registered in a single call.
            controller.RegisterMonitorItems(monitorTab.MonitorItems.Append(settingsTab.MonitorItems));
            controller.RegisterRecordingUIComponents(monitorTab.GetRecordingUIComponents());
            // The error list is wrapped in a one-item MonitorItemList, so it is registered apart
            // from the other monitor items.
            controller.RegisterErrorListMonitor(new MonitorItemList(new MonitorItem[]
            {
                monitorTab.ErrorList
            }));
        }
    }
}
