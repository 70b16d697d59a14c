/*
 * Shows one DC-DC converter: the designer-built child controls are handed to a
 * ConverterControlUtil, and update passes a DCDCConverterModel to that helper for the box,
 * outputs, lines and load panels, then refreshes the input arrow and input info. MonitorItems
 * exposes this control plus its value displays and the three load panels' items. After each update
 * the registered callback runs with this control and the raw value.
 */
using System;
using System.Windows.Forms;

using Melmetix.MonitorControlLibrary;
using Melmetix.Core.Entity;
using Melmetix.Core.Model;

namespace Melmetix.Core.UI
{
    public partial class ExpandedConverterControl : UserControl, MonitorItemGroup, MonitorItem
    {
        private string monitorItemName = "Name";
        private ConverterControlUtil util;

        /// <summary>
        /// The default callback does nothing, so update can call it without a null check until
        /// SetOnAfterUpdate replaces it.
        /// </summary>
        private Action<MonitorItem, Object> onAfterUpdate =
            (MonitorItem item, Object value) => {
                
            };
        
        public ExpandedConverterControl()
        {
            // Must run first: it creates the child controls that ConverterControlUtil receives,
            // and before it those fields are null.
            InitializeComponent();

            util = new ConverterControlUtil(monitorConverterBox,
                                            monitorOutputA,
                                            monitorOutputB,
                                            monitorOutputLineA,
                                            monitorOutputLineB,
                                            monitorOutputLineB2A,
                                            labelOutputA,
                                            labelOutputB,
                                            loadInfoA,
                                            loadInfoB);
        }

        public String MonitorItemName
        {
            get { return monitorItemName; }
            set { monitorItemName = value; }
        }

        public MonitorItemList MonitorItems
        {
            get
            {       
                // A new list is built on every get, starting with this control, then the value
                // displays, then each load panel's own items.
                return new MonitorItemList(this).Append(monitorSlaveAddress)
                                                .Append(monitorTemperature)
                                                .Append(monitorEfficiency)
                                                .Append(monitorDissipation)
                                                .Append(inputInfo.MonitorItems)
                                                .Append(loadInfoA.MonitorItems)
                                                .Append(loadInfoB.MonitorItems);
            }
        }

        public void SetOnAfterUpdate(Action<MonitorItem, Object> onAfterUpdate)
        {
            this.onAfterUpdate = onAfterUpdate;
        }

        public void update(Object value)
        {
            DCDCConverterModel model = this.Extract<DCDCConverterModel>(value).get();

            DCDCConverter converter = model.Converter;

            util.update(model);
            util.updateArrow(monitorInput, model);
            util.updateInputInfo(inputInfo, converter);
            // Runs last, after all child displays have been refreshed from value.
            onAfterUpdate(this, value);
        }
    }
}
