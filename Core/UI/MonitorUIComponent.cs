/*
 * Monitor tab contract that exposes monitor items, an error list item, a write-only error list
 * capacity and a flag for hiding the list's pause button. Handlers are registered for converter
 * clicks, enable and disable with an EnableDelayList, on/off config changes, and starting or
 * resetting a recording.
 */
using Melmetix.Core.Entity;
using Melmetix.Core.Model;
using Melmetix.Core.UI;
using Melmetix.Core.Util;
using Melmetix.MonitorControlLibrary;
using System;

namespace Melmetix.Core.UI
{
    public interface MonitorUIComponent
    {
        MonitorItemList MonitorItems { get; }

        int ErrorListCapacity { set; }

        MonitorItem ErrorList { get; }

        Boolean HideErrorListPauseButton { get; set; }

        void SetOnConverterClicked(Action<int> onConverterClicked);

        void SetOnEnable(Action<EnableDelayList> onEnable);

        void SetOnDisable(Action<EnableDelayList> onDisable);

        void SetOnChangeOnOffConfig(Action<Boolean> onChangeOnOffConfig);

        void SetOnStartRecording(Action<String, RecordingOptions> onStartRecording);

        void SetOnResetRecording(Action onResetRecording);

        MonitorItemList GetRecordingUIComponents();
    }
}
