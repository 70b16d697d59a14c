/*
 * Shows a DC-DC converter's details in a group box whose title carries the part number, and
 * exposes its child monitor controls as one monitor item group. MonitorItems gathers the fault
 * status, converter and output power items under this control's name. update refreshes the title,
 * then runs a callback the caller can set.
 */
using System;
using System.Windows.Forms;
using Melmetix.Core.Model;
using Melmetix.MonitorControlLibrary;

namespace Melmetix.Core.UI
{
    public class ExpandedConverterDetailsControl : UserControl, MonitorItemGroup, MonitorItem
    {
        private string monitorItemName = "ExpandedConverter";
        private MonitorItemList prefixedItems;

        public ExpandedConverterDetailsControl()
        {
            InitializeComponent();
        }

        public string MonitorItemName
        {
            get => monitorItemName;
            set => monitorItemName = value;
        }

        /// <summary>
        /// The child list is built and prefixed only on the first read and then cached; this
        /// control is appended after the prefixing step, so its own name is not prefixed.
        /// </summary>
        public MonitorItemList MonitorItems =>
                        (prefixedItems = prefixedItems ?? new MonitorItemList()
                            .Append(faultStatus.MonitorItems)
                            .Append(converter.MonitorItems)
                            .Append(monitorOutputPower)
                            .PrefixedItemNamesWith(monitorItemName))
                            .Append(this);

        private Action<MonitorItem, object> onAfterUpdate = (item, value) => { }; //Defaulting to nop

        public void SetOnAfterUpdate(Action<MonitorItem, object> onAfterUpdate)
        {
            this.onAfterUpdate = onAfterUpdate;
        }

        /// <summary>
        /// Sets the title from the model's part number, using an empty string when it has none,
        /// then calls the after-update callback with the same value.
        /// </summary>
        public void update(object value)
        {

            DCDCConverterModel converterModel = MonitorItemBase.Extract<DCDCConverterModel>(this, value).get(); //Assuming this is not null
            groupConverterDetails.Text = $"Part Number: {converterModel.Converter.PartNumber.getOrElse("")}";

            onAfterUpdate(this, value);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox groupConverterDetails;
        private ExpandedConverterControl converter;
        private Melmetix.MonitorControlLibrary.MonitorValueControl monitorOutputPower;
        private FaultStatusControl faultStatus;

        private void InitializeComponent()
        {
            this.groupConverterDetails = new System.Windows.Forms.GroupBox();
            this.faultStatus = new FaultStatusControl();
            this.monitorOutputPower = new Melmetix.MonitorControlLibrary.MonitorValueControl();
            this.converter = new ExpandedConverterControl();
            this.groupConverterDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupConverterDetails
            // 
            this.groupConverterDetails.Controls.Add(this.faultStatus);
            this.groupConverterDetails.Controls.Add(this.monitorOutputPower);
            this.groupConverterDetails.Controls.Add(this.converter);
            this.groupConverterDetails.Location = new System.Drawing.Point(10, 10);
            this.groupConverterDetails.Name = "groupConverterDetails";
            this.groupConverterDetails.Size = new System.Drawing.Size(570, 362);
            this.groupConverterDetails.TabIndex = 0;
            this.groupConverterDetails.TabStop = false;
            this.groupConverterDetails.Text = "Part Number: ";
            // 
            // faultStatus
            // 
            this.faultStatus.Location = new System.Drawing.Point(41, 234);
            this.faultStatus.MonitorNamePrefix = null;
            this.faultStatus.Name = "faultStatus";
            this.faultStatus.Size = new System.Drawing.Size(470, 122);
            this.faultStatus.TabIndex = 2;
            // 
            // monitorOutputPower
            // 
            this.monitorOutputPower.FormatString = "{0:F2} W";
            this.monitorOutputPower.Location = new System.Drawing.Point(488, 119);
            this.monitorOutputPower.MonitorItemName = "OutputPower";
            this.monitorOutputPower.Name = "monitorOutputPower";
            this.monitorOutputPower.ReadOnly = true;
            this.monitorOutputPower.Size = new System.Drawing.Size(78, 22);
            this.monitorOutputPower.TabIndex = 1;
            this.monitorOutputPower.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // converter
            // 
            this.converter.Location = new System.Drawing.Point(20, 35);
            this.converter.MonitorItemName = "";
            this.converter.Name = "converter";
            this.converter.Size = new System.Drawing.Size(513, 190);
            this.converter.TabIndex = 0;
            // 
            // ExpandedConverterDetailsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupConverterDetails);
            this.Name = "ExpandedConverterDetailsControl";
            this.Size = new System.Drawing.Size(590, 379);
            this.groupConverterDetails.ResumeLayout(false);
            this.groupConverterDetails.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
