/*
 * Displays and edits the numeric settings of one DC-DC converter, taken from the model passed to
 * update. The fields list is filled once by AddField and drives all three paths: update fills the
 * boxes, SettingsOf builds a ConverterSettings, and buttonSet_Click checks the boxes. update
 * rewrites the boxes only when the expanded index or the converter's settings differ from what was
 * last shown, and clears the message when it does. Set, Restore and Reset Fault all act on the
 * converter index remembered by the last rewrite.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Melmetix.Core.Entity;
using Melmetix.Core.Model;
using Melmetix.MonitorControlLibrary;
using Melmetix.Util;

namespace Melmetix.Core.UI
{
    /// <summary>
    /// Shows the settings of the expanded converter, checks edited values with its model's validator,
    /// and hands them on with Set; Restore and Reset Fault act on the same converter.
    /// </summary>
    public class ConverterSettingsControl : UserControl, MonitorItemGroup, MonitorItem
    {
        /// <summary>
        /// One editable setting: its caption and box, whether it belongs to output B, and delegates
        /// that read it from a converter, store a value into ConverterSettings and check a single
        /// number.
        /// </summary>
        private class Field
        {
            public string Label;
            public TextBox Box;
            public bool OutputB;
            public Func<DCDCConverter, Option<double>> Read;
            public Action<ConverterSettings, Option<double>> Write;
            public Func<ConverterSettingValidator, double, Option<string>> Validate;
        }

        private string monitorItemName = "Name";
        /// <summary>
        /// These no-op defaults let the buttons and update call the handlers before any setter has
        /// been used.
        /// </summary>
        private Action<MonitorItem, object> onAfterUpdate = (item, value) => { };
        private Action<int, ConverterSettings> onSet = (index, settings) => { };
        private Action<int> onRestore = index => { };
        private Action<int> onResetFault = index => { };
        private readonly List<Field> fields = new List<Field>();
        /// <summary>
        /// Stays -1 until the first rewrite in update, so the Set, Restore and Reset Fault
        /// callbacks receive -1 before then.
        /// </summary>
        private int converterIndex = -1;
        /// <summary>
        /// update replaces this with the model's converter on each rewrite; buttonSet_Click reads
        /// its model type and HasOutputB from here.
        /// </summary>
        private DCDCConverter converter = new DCDCConverter();
        /// <summary>
        /// The snapshot last written to the boxes, or null before the first rewrite; update
        /// compares new settings against it.
        /// </summary>
        private ConverterSettings shown;

        public ConverterSettingsControl()
        {
            InitializeComponent();
        }

        public string MonitorItemName
        {
            get { return monitorItemName; }
            set { monitorItemName = value; }
        }

        public MonitorItemList MonitorItems
        {
            // Returns an empty list because the control is itself the monitor item that receives
            // update.
            get { return new MonitorItemList(); }
        }

        public void SetOnAfterUpdate(Action<MonitorItem, object> onAfterUpdate)
        {
            this.onAfterUpdate = onAfterUpdate;
        }

        public void setOnSet(Action<int, ConverterSettings> onSet)
        {
            this.onSet = onSet;
        }

        public void setOnRestore(Action<int> onRestore)
        {
            this.onRestore = onRestore;
        }

        public void setOnResetFault(Action<int> onResetFault)
        {
            this.onResetFault = onResetFault;
        }

        public void update(object value)
        {
            // value must also be a PowerConversionModel for the cast below; the model and index
            // are read before the PerformSafely call, and the lambda uses these locals.
            DCDCConverterModel model = this.Extract<DCDCConverterModel>(value).get();
            int index = ((PowerConversionModel)value).ExpandedConverterIndex;
            this.PerformSafely(() =>
            {
                ConverterSettings settings = SettingsOf(model.Converter, f => f.Read(model.Converter));
                // Rewriting only on a change keeps a user's unsaved edits: if the converter keeps
                // reporting OVA 12 while the box holds a typed 12.5, the box keeps 12.5 until the
                // settings change or another converter is expanded.
                if (index != converterIndex || !settings.Equals(shown))
                {
                    converterIndex = index;
                    converter = model.Converter;
                    shown = settings;
                    foreach (Field field in fields)
                    {
                        // Shows up to three decimals, so 3.30000 appears as 3.3; a setting that is
                        // None leaves the box empty.
                        field.Box.Text = field.Read(converter).map(x => x.ToString("0.###")).getOrElse("");
                        // A disconnected converter disables every box, and output-B boxes also
                        // stay disabled without output B; buttonSet_Click skips disabled boxes in
                        // its per-field checks.
                        field.Box.Enabled = converter.Connected && (!field.OutputB || converter.HasOutputB);
                    }
                    labelMessage.Text = "";
                }
            });
            // Runs on every update after the PerformSafely call, whether or not the boxes were
            // rewritten.
            onAfterUpdate(this, value);
        }

        /// <summary>
        /// Passes each field's value from valueOf through its Write delegate. update supplies
        /// values from the converter, and buttonSet_Click supplies them from the boxes.
        /// </summary>
        private ConverterSettings SettingsOf(DCDCConverter source, Func<Field, Option<double>> valueOf)
        {
            var settings = new ConverterSettings { Type = source.OutputType };
            foreach (Field field in fields)
            {
                field.Write(settings, valueOf(field));
            }
            // Without output B, the B settings copy their A values: OVA 5 gives OVB 5, whatever
            // the disabled OVB box holds.
            if (!source.HasOutputB)
            {
                settings.SettingOVB = settings.SettingOVA;
                settings.SettingFaultLevelOVPB = settings.SettingFaultLevelOVPA;
                settings.SettingFaultLevelOCPB = settings.SettingFaultLevelOCPA;
            }
            return settings;
        }

        private void buttonSet_Click(object sender, EventArgs e)
        {
            // Uses the validator of the converter's model type, or the default properties'
            // validator when the type is None.
            ConverterSettingValidator validator = converter.ModelType
                .map(t => t.Properties.Validator).getOrElse(SupportedConverterProperties.defaultProperties.Validator);
            // An empty or unparsable box becomes None in these settings.
            ConverterSettings settings = SettingsOf(converter, f => TextParser.toOptionDouble(f.Box.Text));
            Option<string> refused = Option<string>.None();
            // Checks enabled fields in display order and keeps only the first refusal. An empty
            // OVA box gives "Please enter a number for OVA (V)", and later fields are not checked.
            foreach (Field field in fields)
            {
                if (refused.isEmpty() && field.Box.Enabled)
                {
                    Option<double> entered = TextParser.toOptionDouble(field.Box.Text);
                    refused = entered.isEmpty()
                        ? Op.Some("Please enter a number for " + field.Label)
                        : field.Validate(validator, entered.get());
                }
            }
            // The check of the settings as a whole runs only after every enabled field has passed.
            refused = refused.isEmpty() ? validator.validate(settings) : refused;
            // An empty message clears any earlier refusal shown in the label.
            labelMessage.Text = refused.getOrElse("");
            if (refused.isEmpty())
            {
                onSet(converterIndex, settings);
            }
        }

        private void buttonRestore_Click(object sender, EventArgs e)
        {
            onRestore(converterIndex);
        }

        private void buttonResetFault_Click(object sender, EventArgs e)
        {
            onResetFault(converterIndex);
        }

        /// <summary>
        /// Places the caption and right-aligned box on a grid with columns 270 pixels apart and
        /// rows 32 apart; row 6, column 1 puts the box at (535, 202). The order of calls sets the
        /// order in which fields are filled and checked.
        /// </summary>
        private TextBox AddField(string label, int row, int column, bool outputB,
            Func<DCDCConverter, Option<double>> read, Action<ConverterSettings, Option<double>> write,
            Func<ConverterSettingValidator, double, Option<string>> validate)
        {
            var caption = new Label();
            caption.Location = new Point(90 + column * 270, 14 + row * 32);
            caption.Size = new Size(170, 20);
            caption.Text = label;
            var box = new TextBox();
            box.Location = new Point(265 + column * 270, 10 + row * 32);
            // Drops spaces and brackets from the name, so "OVA (V)" becomes "textOVAV".
            box.Name = "text" + label.Replace(" ", "").Replace("(", "").Replace(")", "");
            box.Size = new Size(90, 22);
            box.TextAlign = HorizontalAlignment.Right;
            this.Controls.Add(caption);
            this.Controls.Add(box);
            fields.Add(new Field { Label = label, Box = box, OutputB = outputB, Read = read, Write = write, Validate = validate });
            return box;
        }

        /// <summary>
        /// Adds fourteen fields on a seven-row grid that ends above the buttons at y 240. The
        /// switching-frequency field reads the converter's plain value but writes a
        /// SwitchingFrequency built from it.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonSet = new System.Windows.Forms.Button();
            this.buttonRestore = new System.Windows.Forms.Button();
            this.buttonResetFault = new System.Windows.Forms.Button();
            this.labelMessage = new System.Windows.Forms.Label();
            this.SuspendLayout();
            AddField("OVA (V)", 0, 0, false, c => c.SettingOVA, (s, v) => s.SettingOVA = v, (r, v) => r.validateOVA(v));
            AddField("OVB (V)", 0, 1, true, c => c.SettingOVB, (s, v) => s.SettingOVB = v, (r, v) => r.validateOVB(v));
            AddField("Warning Level UVLO (V)", 1, 0, false, c => c.SettingWarningLevelUVLO, (s, v) => s.SettingWarningLevelUVLO = v, (r, v) => r.validateWarningLevelUVLO(v));
            AddField("Fault Level UVLO (V)", 1, 1, false, c => c.SettingFaultLevelUVLO, (s, v) => s.SettingFaultLevelUVLO = v, (r, v) => r.validateFaultLevelUVLO(v));
            AddField("Warning Level OVLO (V)", 2, 0, false, c => c.SettingWarningLevelOVLO, (s, v) => s.SettingWarningLevelOVLO = v, (r, v) => r.validateWarningLevelOVLO(v));
            AddField("Fault Level OVLO (V)", 2, 1, false, c => c.SettingFaultLevelOVLO, (s, v) => s.SettingFaultLevelOVLO = v, (r, v) => r.validateFaultLevelOVLO(v));
            AddField("Warning Level OTP (C)", 3, 0, false, c => c.SettingWarningLevelOTP, (s, v) => s.SettingWarningLevelOTP = v, (r, v) => r.validateWarningLevelOTP(v));
            AddField("Fault Level OTP (C)", 3, 1, false, c => c.SettingFaultLevelOTP, (s, v) => s.SettingFaultLevelOTP = v, (r, v) => r.validateFaultLevelOTP(v));
            AddField("OVP A (V)", 4, 0, false, c => c.SettingFaultLevelOVPA, (s, v) => s.SettingFaultLevelOVPA = v, (r, v) => r.validateFaultLevelOVPA(v));
            AddField("OVP B (V)", 4, 1, true, c => c.SettingFaultLevelOVPB, (s, v) => s.SettingFaultLevelOVPB = v, (r, v) => r.validateFaultLevelOVPB(v));
            AddField("OCP A (A)", 5, 0, false, c => c.SettingFaultLevelOCPA, (s, v) => s.SettingFaultLevelOCPA = v, (r, v) => r.validateFaultLevelOCPA(v));
            AddField("OCP B (A)", 5, 1, true, c => c.SettingFaultLevelOCPB, (s, v) => s.SettingFaultLevelOCPB = v, (r, v) => r.validateFaultLevelOCPB(v));
            AddField("Vout Droop", 6, 0, false, c => c.VoutDroop, (s, v) => s.VoutDroop = v, (r, v) => r.validateVoutDroop(v));
            AddField("Switching Frequency (kHz)", 6, 1, false, c => c.SwitchingFrequencyValue,
                (s, v) => s.SwitchingFrequency = v.map(x => new SwitchingFrequency(x)), (r, v) => r.validateSwitchingFrequency(v));
            // 
            // buttonSet
            // 
            this.buttonSet.Location = new System.Drawing.Point(90, 240);
            this.buttonSet.Name = "buttonSet";
            this.buttonSet.Size = new System.Drawing.Size(100, 28);
            this.buttonSet.Text = "Set";
            this.buttonSet.Click += new System.EventHandler(this.buttonSet_Click);
            // 
            // buttonRestore
            // 
            this.buttonRestore.Location = new System.Drawing.Point(200, 240);
            this.buttonRestore.Name = "buttonRestore";
            this.buttonRestore.Size = new System.Drawing.Size(100, 28);
            this.buttonRestore.Text = "Restore";
            this.buttonRestore.Click += new System.EventHandler(this.buttonRestore_Click);
            // 
            // buttonResetFault
            // 
            this.buttonResetFault.Location = new System.Drawing.Point(310, 240);
            this.buttonResetFault.Name = "buttonResetFault";
            this.buttonResetFault.Size = new System.Drawing.Size(100, 28);
            this.buttonResetFault.Text = "Reset Fault";
            this.buttonResetFault.Click += new System.EventHandler(this.buttonResetFault_Click);
            // 
            // labelMessage
            // 
            this.labelMessage.ForeColor = System.Drawing.Color.Red;
            this.labelMessage.Location = new System.Drawing.Point(90, 280);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(540, 60);
            // 
            // ConverterSettingsControl
            // 
            this.Controls.Add(this.buttonSet);
            this.Controls.Add(this.buttonRestore);
            this.Controls.Add(this.buttonResetFault);
            this.Controls.Add(this.labelMessage);
            this.Name = "ConverterSettingsControl";
            this.Size = new System.Drawing.Size(640, 350);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button buttonSet;
        private System.Windows.Forms.Button buttonRestore;
        private System.Windows.Forms.Button buttonResetFault;
        /// <summary>
        /// Shows the first refusal from buttonSet_Click in red.
        /// </summary>
        private System.Windows.Forms.Label labelMessage;
    }
}
