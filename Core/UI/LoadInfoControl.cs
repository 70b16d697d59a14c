/*
 * Stacks three value displays for voltage, current and power 20 pixels apart and exposes them as
 * monitor items. Until MonitorNamePrefix is set, they carry the bare names Voltage, Current and
 * Power.
 */
using System.Windows.Forms;
using Melmetix.MonitorControlLibrary;

namespace Melmetix.Core.UI
{
    /// <summary>
    /// Shows the voltage, current and power of one input or output (an ElectricalInOut).
    /// </summary>
    public class LoadInfoControl : UserControl, MonitorItemGroup
    {
        private string monitorNamePrefix = "";

        public LoadInfoControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The path of the ElectricalInOut, e.g. "Converter.OutputA."; the items read its Voltage, Current and Power.
        /// </summary>
        public string MonitorNamePrefix
        {
            get { return monitorNamePrefix; }
            // The prefix is joined directly to each name, so it needs its own trailing dot:
            // "Converter.OutputA." gives "Converter.OutputA.Voltage".
            set
            {
                monitorNamePrefix = value;
                monitorVoltage.MonitorItemName = value + "Voltage";
                monitorCurrent.MonitorItemName = value + "Current";
                monitorPower.MonitorItemName = value + "Power";
            }
        }

        public MonitorItemList MonitorItems
        {
            // Builds a new list on each call, in the order voltage, current, power.
            get { return new MonitorItemList(monitorVoltage, monitorCurrent, monitorPower); }
        }

        private void InitializeComponent()
        {
            this.monitorVoltage = new Melmetix.MonitorControlLibrary.MonitorValueControl();
            this.monitorCurrent = new Melmetix.MonitorControlLibrary.MonitorValueControl();
            this.monitorPower = new Melmetix.MonitorControlLibrary.MonitorValueControl();
            this.SuspendLayout();
            // 
            // monitorVoltage
            // 
            this.monitorVoltage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.monitorVoltage.FormatString = "{0:F2} V";
            this.monitorVoltage.Location = new System.Drawing.Point(0, 2);
            this.monitorVoltage.MonitorItemName = "Voltage";
            this.monitorVoltage.Name = "monitorVoltage";
            this.monitorVoltage.Size = new System.Drawing.Size(72, 18);
            this.monitorVoltage.TabIndex = 0;
            // 
            // monitorCurrent
            // 
            this.monitorCurrent.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.monitorCurrent.FormatString = "{0:F2} A";
            this.monitorCurrent.Location = new System.Drawing.Point(0, 22);
            this.monitorCurrent.MonitorItemName = "Current";
            this.monitorCurrent.Name = "monitorCurrent";
            this.monitorCurrent.Size = new System.Drawing.Size(72, 18);
            this.monitorCurrent.TabIndex = 1;
            // 
            // monitorPower
            // 
            this.monitorPower.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.monitorPower.FormatString = "{0:F2} W";
            this.monitorPower.Location = new System.Drawing.Point(0, 42);
            this.monitorPower.MonitorItemName = "Power";
            this.monitorPower.Name = "monitorPower";
            this.monitorPower.Size = new System.Drawing.Size(72, 18);
            this.monitorPower.TabIndex = 2;
            // 
            // LoadInfoControl
            // 
            this.Controls.Add(this.monitorVoltage);
            this.Controls.Add(this.monitorCurrent);
            this.Controls.Add(this.monitorPower);
            this.Name = "LoadInfoControl";
            this.Size = new System.Drawing.Size(72, 62);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Melmetix.MonitorControlLibrary.MonitorValueControl monitorVoltage;
        private Melmetix.MonitorControlLibrary.MonitorValueControl monitorCurrent;
        private Melmetix.MonitorControlLibrary.MonitorValueControl monitorPower;
    }
}
