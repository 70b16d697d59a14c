/*
 * Settings tab contract exposing monitor items and taking handlers for updates, restore, fault
 * reset, set, converter clicks and architecture configuration. The restore, fault reset, set and
 * configuration handlers each receive a completion callback that takes an optional ErrorItem.
 */
using Melmetix.Core.Entity;
using Melmetix.Core.Model;
using Melmetix.Core.UI;
using Melmetix.MonitorControlLibrary;
using Melmetix.Util;
using System;

namespace Melmetix.Core
{
    public interface SettingsUIComponent
    {
        MonitorItemList MonitorItems { get; }

        void SetOnAfterUpdate(Action<MonitorItem, Object> onAfterUpdate);

        void setOnRestore(Action<int, Action<Option<ErrorItem>>> onRestore);

        void setOnResetFault(Action<int, Action<Option<ErrorItem>>> onResetFault);

        void setOnSet(Action<int, ConverterSettings, Action<Option<ErrorItem>>> onSet);

        void SetOnConverterClicked(Action<int> onConverterClicked);

        void SetOnConfigureArchitecture(Action<PowerArchitectureConfiguration, Action<Option<ErrorItem>>> onConfigureArchitecture);

    }
}
