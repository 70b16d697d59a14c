/*
 * Lays out the monitor tab and merges the monitor items of the power architecture view, the
 * expanded converter details and the error list into one list. The converter-click, enable,
 * disable and on/off configuration setters pass their callbacks straight to the power architecture
 * control. The recording buttons call callbacks stored here. The recording status display is left
 * out of MonitorItems and is returned only by GetRecordingUIComponents.
 */
using System;
using System.Windows.Forms;
using Melmetix.Core.Model;
using Melmetix.Core.Util;
using Melmetix.MonitorControlLibrary;

namespace Melmetix.Core.UI
{
    /// <summary>
    /// The monitor tab: the power architecture, the expanded converter's details, data recording and the error list.
    /// </summary>
    public class MonitorTabControl : UserControl, MonitorUIComponent
    {
        /// <summary>
        /// These no-op defaults mean the recording buttons do nothing until their setters are
        /// called.
        /// </summary>
        private Action<String, RecordingOptions> onStartRecording = (path, options) => { };
        private Action onResetRecording = () => { };

        public MonitorTabControl()
        {
            InitializeComponent();
        }

        public MonitorItemList MonitorItems
        {
            get
            {
                // The error list itself is appended as a single item; the recording status is not
                // included.
                return powerArchitecture.MonitorItems
                    .Append(expandedConverterDetails.MonitorItems)
                    .Append(errorList);
            }
        }

        public int ErrorListCapacity
        {
            // Write-only; the value goes straight to the error list.
            set { errorList.Capacity = value; }
        }

        public MonitorItem ErrorList
        {
            get { return errorList; }
        }

        public Boolean HideErrorListPauseButton
        {
            get { return errorList.HidePauseButton; }
            set { errorList.HidePauseButton = value; }
        }

        public void SetOnConverterClicked(Action<int> onConverterClicked)
        {
            powerArchitecture.SetOnConverterClicked(onConverterClicked);
        }

        public void SetOnEnable(Action<EnableDelayList> onEnable)
        {
            powerArchitecture.SetOnEnable(onEnable);
        }

        public void SetOnDisable(Action<EnableDelayList> onDisable)
        {
            powerArchitecture.SetOnDisable(onDisable);
        }

        public void SetOnChangeOnOffConfig(Action<Boolean> onChangeOnOffConfig)
        {
            powerArchitecture.SetOnChangeOnOffConfig(onChangeOnOffConfig);
        }

        public void SetOnStartRecording(Action<String, RecordingOptions> onStartRecording)
        {
            this.onStartRecording = onStartRecording;
        }

        public void SetOnResetRecording(Action onResetRecording)
        {
            this.onResetRecording = onResetRecording;
        }

        public MonitorItemList GetRecordingUIComponents()
        {
            return new MonitorItemList(monitorRecordingStatus);
        }

        private void buttonStartRecording_Click(object sender, EventArgs e)
        {
            // With the defaults this passes "record.csv", the picked start time, 60 minutes and
            // every 1 polling. The up-down limits of 1 to 100000 and 1 to 10000 keep both int
            // casts in range.
            onStartRecording(textRecordFile.Text, new RecordingOptions(pickerStartTime.Value,
                (int)numericDuration.Value, (int)numericPollings.Value));
        }

        private void buttonResetRecording_Click(object sender, EventArgs e)
        {
            onResetRecording();
        }

        /// <summary>
        /// Places the architecture view at the left, the details at x 440, and the recording box
        /// and error list below at x 450.
        /// </summary>
        private void InitializeComponent()
        {
            this.powerArchitecture = new PowerArchitectureControl();
            this.expandedConverterDetails = new ExpandedConverterDetailsControl();
            this.groupRecording = new System.Windows.Forms.GroupBox();
            this.labelRecordFile = new System.Windows.Forms.Label();
            this.textRecordFile = new System.Windows.Forms.TextBox();
            this.labelStartTime = new System.Windows.Forms.Label();
            this.pickerStartTime = new System.Windows.Forms.DateTimePicker();
            this.labelDuration = new System.Windows.Forms.Label();
            this.numericDuration = new System.Windows.Forms.NumericUpDown();
            this.labelPollings = new System.Windows.Forms.Label();
            this.numericPollings = new System.Windows.Forms.NumericUpDown();
            this.buttonStartRecording = new System.Windows.Forms.Button();
            this.buttonResetRecording = new System.Windows.Forms.Button();
            this.monitorRecordingStatus = new Melmetix.MonitorControlLibrary.MonitorValueControl();
            this.errorList = new ErrorListControl();
            this.groupRecording.SuspendLayout();
            this.SuspendLayout();
            // 
            // powerArchitecture
            // 
            this.powerArchitecture.Location = new System.Drawing.Point(0, 0);
            this.powerArchitecture.Name = "powerArchitecture";
            // 
            // expandedConverterDetails
            // 
            this.expandedConverterDetails.Location = new System.Drawing.Point(440, 0);
            this.expandedConverterDetails.Name = "expandedConverterDetails";
            // 
            // groupRecording
            // 
            this.groupRecording.Controls.Add(this.labelRecordFile);
            this.groupRecording.Controls.Add(this.textRecordFile);
            this.groupRecording.Controls.Add(this.labelStartTime);
            this.groupRecording.Controls.Add(this.pickerStartTime);
            this.groupRecording.Controls.Add(this.labelDuration);
            this.groupRecording.Controls.Add(this.numericDuration);
            this.groupRecording.Controls.Add(this.labelPollings);
            this.groupRecording.Controls.Add(this.numericPollings);
            this.groupRecording.Controls.Add(this.buttonStartRecording);
            this.groupRecording.Controls.Add(this.buttonResetRecording);
            this.groupRecording.Controls.Add(this.monitorRecordingStatus);
            this.groupRecording.Location = new System.Drawing.Point(450, 380);
            this.groupRecording.Name = "groupRecording";
            this.groupRecording.Size = new System.Drawing.Size(580, 100);
            this.groupRecording.Text = "Data Recording";
            // 
            // labelRecordFile
            // 
            this.labelRecordFile.Location = new System.Drawing.Point(6, 22);
            this.labelRecordFile.Size = new System.Drawing.Size(40, 20);
            this.labelRecordFile.Text = "File";
            // 
            // textRecordFile
            // 
            this.textRecordFile.Location = new System.Drawing.Point(50, 19);
            this.textRecordFile.Name = "textRecordFile";
            this.textRecordFile.Size = new System.Drawing.Size(330, 22);
            this.textRecordFile.Text = "record.csv";
            // 
            // labelStartTime
            // 
            this.labelStartTime.Location = new System.Drawing.Point(390, 22);
            this.labelStartTime.Size = new System.Drawing.Size(40, 20);
            this.labelStartTime.Text = "Start";
            // 
            // pickerStartTime
            // 
            this.pickerStartTime.CustomFormat = "yyyy-MM-dd HH:mm";
            this.pickerStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.pickerStartTime.Location = new System.Drawing.Point(430, 19);
            this.pickerStartTime.Name = "pickerStartTime";
            this.pickerStartTime.Size = new System.Drawing.Size(140, 22);
            // 
            // labelDuration
            // 
            this.labelDuration.Location = new System.Drawing.Point(6, 48);
            this.labelDuration.Size = new System.Drawing.Size(110, 20);
            this.labelDuration.Text = "Duration (min)";
            // 
            // numericDuration
            // 
            this.numericDuration.Location = new System.Drawing.Point(120, 46);
            this.numericDuration.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.numericDuration.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericDuration.Name = "numericDuration";
            this.numericDuration.Size = new System.Drawing.Size(70, 22);
            this.numericDuration.Value = new decimal(new int[] { 60, 0, 0, 0 });
            // 
            // labelPollings
            // 
            this.labelPollings.Location = new System.Drawing.Point(200, 48);
            this.labelPollings.Size = new System.Drawing.Size(110, 20);
            this.labelPollings.Text = "Every N pollings";
            // 
            // numericPollings
            // 
            this.numericPollings.Location = new System.Drawing.Point(310, 46);
            this.numericPollings.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numericPollings.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericPollings.Name = "numericPollings";
            this.numericPollings.Size = new System.Drawing.Size(70, 22);
            this.numericPollings.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // buttonStartRecording
            // 
            this.buttonStartRecording.Location = new System.Drawing.Point(410, 44);
            this.buttonStartRecording.Name = "buttonStartRecording";
            this.buttonStartRecording.Size = new System.Drawing.Size(75, 25);
            this.buttonStartRecording.Text = "Start";
            this.buttonStartRecording.Click += new System.EventHandler(this.buttonStartRecording_Click);
            // 
            // buttonResetRecording
            // 
            this.buttonResetRecording.Location = new System.Drawing.Point(495, 44);
            this.buttonResetRecording.Name = "buttonResetRecording";
            this.buttonResetRecording.Size = new System.Drawing.Size(75, 25);
            this.buttonResetRecording.Text = "Reset";
            this.buttonResetRecording.Click += new System.EventHandler(this.buttonResetRecording_Click);
            // 
            // monitorRecordingStatus
            // 
            this.monitorRecordingStatus.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.monitorRecordingStatus.FormatString = "{0}";
            this.monitorRecordingStatus.Location = new System.Drawing.Point(6, 74);
            this.monitorRecordingStatus.MonitorItemName = "StatusString";
            this.monitorRecordingStatus.Name = "monitorRecordingStatus";
            this.monitorRecordingStatus.Size = new System.Drawing.Size(564, 18);
            // 
            // errorList
            // 
            this.errorList.Location = new System.Drawing.Point(450, 485);
            this.errorList.Name = "errorList";
            // 
            // MonitorTabControl
            // 
            this.Controls.Add(this.powerArchitecture);
            this.Controls.Add(this.expandedConverterDetails);
            this.Controls.Add(this.groupRecording);
            this.Controls.Add(this.errorList);
            this.Name = "MonitorTabControl";
            this.Size = new System.Drawing.Size(1040, 800);
            this.groupRecording.ResumeLayout(false);
            this.groupRecording.PerformLayout();
            this.ResumeLayout(false);
        }

        private PowerArchitectureControl powerArchitecture;
        private ExpandedConverterDetailsControl expandedConverterDetails;
        private System.Windows.Forms.GroupBox groupRecording;
        private System.Windows.Forms.Label labelRecordFile;
        private System.Windows.Forms.TextBox textRecordFile;
        private System.Windows.Forms.Label labelStartTime;
        private System.Windows.Forms.DateTimePicker pickerStartTime;
        private System.Windows.Forms.Label labelDuration;
        private System.Windows.Forms.NumericUpDown numericDuration;
        private System.Windows.Forms.Label labelPollings;
        private System.Windows.Forms.NumericUpDown numericPollings;
        private System.Windows.Forms.Button buttonStartRecording;
        private System.Windows.Forms.Button buttonResetRecording;
        /// <summary>
        /// Its item name is StatusString, and it is exposed only through GetRecordingUIComponents.
        /// </summary>
        private Melmetix.MonitorControlLibrary.MonitorValueControl monitorRecordingStatus;
        private ErrorListControl errorList;
    }
}
