/*
 * A WinForms panel that shows four converter panels, the power totals, the enable status and the
 * on/off configuration of a power conversion model. The caller registers callbacks with the Set
 * methods and then pushes a PowerConversionModel through update, which refreshes the on/off
 * config, the enable widgets and the merge lines. Clicks on the enable image or the Change button
 * turn HourGlass on and raise the matching callback; only the next update turns it off again.
 * onOffByPinOnly holds the config last reported by the model, and it is compared with the combo
 * selection to decide whether a change is pending.
 */
using Melmetix.Core.Model;
using Melmetix.Core.Util;
using Melmetix.MonitorControlLibrary;
using Melmetix.Util;
using Melmetix.Core.UI.Properties;
using System;
using System.Threading;
using System.Windows.Forms;

namespace Melmetix.Core.UI
{
    public class PowerArchitectureControl : UserControl, MonitorItemGroup, MonitorItem
    {
        /// <summary>
        /// Index 0 is the first combo item, "by HW only", so choosing it means pin-only.
        /// </summary>
        private const int COMBO_INDEX_PIN_ONLY = 0;

        private string monitorItemName = "Name";

        /// <summary>
        /// Every callback starts as a no-op, so events raised before the matching Set call do
        /// nothing instead of throwing.
        /// </summary>
        private Action<MonitorItem, object> onAfterUpdate = (item, value) => { };
        private Action<EnableDelayList> onEnable = (delays) => { };
        private Action<EnableDelayList> onDisable = (delays) => { };
        private Action<bool> onChangeOnOffConfig = (byPinOnly) => { };
        /// <summary>
        /// Empty until the first update supplies the model's value.
        /// </summary>
        private Option<bool> onOffByPinOnly = Option<bool>.None();

        public PowerArchitectureControl()
        {
            InitializeComponent();
            RefreshOnOffConfigComponents();
            onOffByPinOnly = Option<bool>.None();
            // Selects "by GUI only". Setting this raises SelectedIndexChanged, which runs the
            // refresh again while the reported value is still empty.
            comboOnOffConfig.SelectedIndex = 1;
        }

        private void RefreshOnOffConfigComponents()
        {
            // An unknown reported config counts as a pending change. The button and warning are
            // hidden only when the reported value is known and matches the combo.
            if (onOffByPinOnly.isEmpty())
            {
                buttonOnOffConfig.Enabled = true;
                pictureOnOffConfigChanged.Visible = true;
            }
            else if (onOffConfigChanged())
            {
                buttonOnOffConfig.Enabled = true;
                pictureOnOffConfigChanged.Visible = true;
            }
            else
            {
                buttonOnOffConfig.Enabled = false;
                pictureOnOffConfigChanged.Visible = false;
            }
        }

        private bool onOffConfigChanged()
        {
            // get() is safe here only because the caller has already ruled out an empty option.
            // For example, a reported true with combo index 1 gives false == true, so the result
            // is true (changed).
            var currentPinOnly = onOffByPinOnly.get();
            return !(pinOnlySelected() == currentPinOnly);
        }

        private bool pinOnlySelected()
        {
            return comboOnOffConfig.SelectedIndex == COMBO_INDEX_PIN_ONLY;
        }

        #region MonitorItemGroup Members

        /// <summary>
        /// The name of this Monitor item to use in configuration
        /// </summary>
        public String MonitorItemName
		{
			get
			{
				return this.monitorItemName;
			}
			set
			{
				this.monitorItemName = value;
			}
		}

        /// <summary>
        /// List of Monitor items on this control
        /// </summary>
        public MonitorItemList MonitorItems
		{
			get
			{
                // The list holds the direct monitors and this control itself, followed by each
                // converter's own items, so consumers see the nested items as one flat list.
                return new MonitorItemList(dcdcConverter0, dcdcConverter1, dcdcConverter2, dcdcConverter3, monitorTotalOPPower, monitorTotalIPPower, monitorNetworkEfficiency, this)
					.Append(dcdcConverter0.MonitorItems)
					.Append(dcdcConverter1.MonitorItems)
					.Append(dcdcConverter2.MonitorItems)
					.Append(dcdcConverter3.MonitorItems);
			}
		}

        /// <summary>
        /// Call delegate after all monitors are done
        /// </summary>
        /// <param name="onAfterUpdate">Delegate to call after update completes</param>
		public void SetOnAfterUpdate(Action<MonitorItem, object> onAfterUpdate)
		{
			this.onAfterUpdate = onAfterUpdate;
		}

        public void SetOnConverterClicked(Action<int> onConverterClicked)
        {
            // Each converter passes its fixed position, 0 to 3, to the shared callback.
            dcdcConverter0.SetOnClicked(() => onConverterClicked(0));
            dcdcConverter1.SetOnClicked(() => onConverterClicked(1));
            dcdcConverter2.SetOnClicked(() => onConverterClicked(2));
            dcdcConverter3.SetOnClicked(() => onConverterClicked(3));
        }

        public void SetOnEnable(Action<EnableDelayList> onEnable)
        {
            this.onEnable = onEnable;
        }

        public void SetOnDisable(Action<EnableDelayList> onDisable)
        {
            this.onDisable = onDisable;
        }

        public void SetOnChangeOnOffConfig(Action<bool> onChangeOnOffConfig)
        {
            this.onChangeOnOffConfig = onChangeOnOffConfig;
        }

        /// <summary>
        /// Update the on/off configuration, enable state and merged output lines from the model
        /// <param name="value">Item's value</param>
        /// </summary>
        public void update(object value)
		{
			// Any value that is not a PowerConversionModel throws here, before any widget is
			// touched.
			var m = (PowerConversionModel) value;
			this.PerformSafely(() => {
				updateOnOffConfigComponents(m);
				updateEnableComponents(m);
                updateMergedOutputLines(m);

                // Clears the busy state that the click handlers set, so it lasts until the next
                // model update.
                if (HourGlass.Enabled)
                {
                    HourGlass.Enabled = false;
                }
			});
			// The callback receives the raw value, not the cast model.
			onAfterUpdate(this, value);
		}

        private void updateOnOffConfigComponents(PowerConversionModel model)
        {
            onOffByPinOnly = model.EnableOutputByPinOnly;
            RefreshOnOffConfigComponents();
        }

        private void updateEnableComponents(PowerConversionModel model)
        {
            Option<bool> byPinOnly = model.EnableOutputByPinOnly;
            // Enabling from the GUI is offered only when the model reports false. When the value
            // is empty or pin-only, the status image falls back to DefaultIndexIfValueIsNone,
            // which the designer sets to 3.
            if (byPinOnly.isEmpty() || byPinOnly.get())
            {
                monitorEnableAllowed.Visible = false;
                monitorEnabled.SetImageIndex(Option<int>.Some(monitorEnabled.DefaultIndexIfValueIsNone));
            }
            else
            {
                monitorEnableAllowed.Visible = true;
                monitorEnableAllowed.update(model);
                monitorEnabled.update(model);
            }
        }

        private void monitorEnabled_Click(object sender, EventArgs e)
        {
            HourGlass.Enabled = true;
            // The action is picked from the displayed text: "Enable" from the designer, then
            // whatever the model last put there. Both branches send the same merged delay list.
            if (monitorEnableAllowed.Text.Equals("Enable"))
            {
                onEnable(parseDelays());
            }
            else
            {
                onDisable(parseDelays());
            }
        }

        private EnableDelayList parseDelays()
        {
            // Folds the four converters' delay lists together with MergeSorted, in converter order
            // 0 to 3.
            return dcdcConverter0.Delay
                .MergeSorted(dcdcConverter1.Delay)
                .MergeSorted(dcdcConverter2.Delay)
                .MergeSorted(dcdcConverter3.Delay);
        }

        private void comboOnOffConfig_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshOnOffConfigComponents();
        }

        private void updateMergedOutputLines(PowerConversionModel m)
        {
            // A new helper is built on every update around the pairs of line images between
            // converters 0 and 1, 1 and 2, and 2 and 3.
            var lineUtil = new PowerArchitectureLinesUtil(monitorMerge01a, monitorMerge01b,
                                                          monitorMerge12a, monitorMerge12b,
                                                          monitorMerge23a, monitorMerge23b);
            lineUtil.updateMergedOutputLines(m);
        }

        private void buttonOnOffConfig_Click(object sender, System.EventArgs e)
        {
            // Sends true when "by HW only" is selected. onOffByPinOnly is not updated here, so the
            // warning stays until the model reports the new value.
            HourGlass.Enabled = true;
            onChangeOnOffConfig(pinOnlySelected());
        }
        #endregion MonitorItemGroup Members

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Merge images start hidden and have HiddenIfValueIsNone set. The combo items' order must
        /// match COMBO_INDEX_PIN_ONLY.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PowerArchitectureControl));
            this.monitorTotalOPPower = new Melmetix.MonitorControlLibrary.MonitorValueControl();
            this.monitorNetworkEfficiency = new Melmetix.MonitorControlLibrary.MonitorValueControl();
            this.monitorTotalIPPower = new Melmetix.MonitorControlLibrary.MonitorValueControl();
            this.monitorEnableAllowed = new Melmetix.MonitorControlLibrary.MonitorValueControl();
            this.comboOnOffConfig = new System.Windows.Forms.ComboBox();
            this.buttonOnOffConfig = new System.Windows.Forms.Button();
            this.labelOnOffConfig = new System.Windows.Forms.Label();
            this.pictureOnOffConfigChanged = new System.Windows.Forms.PictureBox();
            this.lineRed = new System.Windows.Forms.PictureBox();
            this.lineBlue = new System.Windows.Forms.PictureBox();
            this.monitorEnabled = new Melmetix.MonitorControlLibrary.MonitorImageControl();
            this.rectangleAggregation = new System.Windows.Forms.PictureBox();
            this.dcdcConverter3 = new DCDCConverterMonitorControl();
            this.dcdcConverter2 = new DCDCConverterMonitorControl();
            this.dcdcConverter1 = new DCDCConverterMonitorControl();
            this.dcdcConverter0 = new DCDCConverterMonitorControl();
            this.monitorMerge01a = new Melmetix.MonitorControlLibrary.MonitorImageControl();
            this.monitorMerge12a = new Melmetix.MonitorControlLibrary.MonitorImageControl();
            this.monitorMerge23a = new Melmetix.MonitorControlLibrary.MonitorImageControl();
            this.monitorMerge01b = new Melmetix.MonitorControlLibrary.MonitorImageControl();
            this.monitorMerge12b = new Melmetix.MonitorControlLibrary.MonitorImageControl();
            this.monitorMerge23b = new Melmetix.MonitorControlLibrary.MonitorImageControl();
            ((System.ComponentModel.ISupportInitialize)(this.pictureOnOffConfigChanged)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lineRed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lineBlue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorEnabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rectangleAggregation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorMerge01a)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorMerge12a)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorMerge23a)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorMerge01b)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorMerge12b)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorMerge23b)).BeginInit();
            this.SuspendLayout();
            // 
            // monitorTotalOPPower
            // 
            this.monitorTotalOPPower.FormatString = "Total O/P Load Power: {0:F2}W";
            this.monitorTotalOPPower.Location = new System.Drawing.Point(15, 17);
            this.monitorTotalOPPower.MonitorItemName = "TotalOutputPower";
            this.monitorTotalOPPower.Name = "monitorTotalOPPower";
            this.monitorTotalOPPower.ReadOnly = true;
            this.monitorTotalOPPower.Size = new System.Drawing.Size(222, 22);
            this.monitorTotalOPPower.TabIndex = 2;
            // 
            // monitorNetworkEfficiency
            // 
            this.monitorNetworkEfficiency.FormatString = "Total Network Efficiency: {0:F2}%";
            this.monitorNetworkEfficiency.Location = new System.Drawing.Point(15, 77);
            this.monitorNetworkEfficiency.MonitorItemName = "NetworkEfficiencyPercent";
            this.monitorNetworkEfficiency.Name = "monitorNetworkEfficiency";
            this.monitorNetworkEfficiency.ReadOnly = true;
            this.monitorNetworkEfficiency.Size = new System.Drawing.Size(222, 22);
            this.monitorNetworkEfficiency.TabIndex = 5;
            // 
            // monitorTotalIPPower
            // 
            this.monitorTotalIPPower.FormatString = "Total I/P Power: {0:F2}W";
            this.monitorTotalIPPower.Location = new System.Drawing.Point(15, 47);
            this.monitorTotalIPPower.MonitorItemName = "TotalInputPower";
            this.monitorTotalIPPower.Name = "monitorTotalIPPower";
            this.monitorTotalIPPower.ReadOnly = true;
            this.monitorTotalIPPower.Size = new System.Drawing.Size(222, 22);
            this.monitorTotalIPPower.TabIndex = 4;
            // 
            // monitorEnableAllowed
            // 
            this.monitorEnableAllowed.FormatString = "{0:F2}";
            this.monitorEnableAllowed.Location = new System.Drawing.Point(17, 719);
            this.monitorEnableAllowed.MonitorItemName = "EnableAllowed";
            this.monitorEnableAllowed.Name = "monitorEnableAllowed";
            this.monitorEnableAllowed.ReadOnly = true;
            this.monitorEnableAllowed.Size = new System.Drawing.Size(52, 22);
            this.monitorEnableAllowed.TabIndex = 20;
            this.monitorEnableAllowed.Text = "Enable";
            // 
            // comboOnOffConfig
            // 
            this.comboOnOffConfig.FormattingEnabled = true;
            this.comboOnOffConfig.Items.AddRange(new object[] {
            "by HW only",
            "by GUI only"});
            this.comboOnOffConfig.Location = new System.Drawing.Point(71, 680);
            this.comboOnOffConfig.Name = "comboOnOffConfig";
            this.comboOnOffConfig.Size = new System.Drawing.Size(100, 24);
            this.comboOnOffConfig.TabIndex = 23;
            this.comboOnOffConfig.SelectedIndexChanged += new System.EventHandler(this.comboOnOffConfig_SelectedIndexChanged);
            // 
            // buttonOnOffConfig
            // 
            this.buttonOnOffConfig.Location = new System.Drawing.Point(95, 710);
            this.buttonOnOffConfig.Name = "buttonOnOffConfig";
            this.buttonOnOffConfig.Size = new System.Drawing.Size(76, 29);
            this.buttonOnOffConfig.TabIndex = 22;
            this.buttonOnOffConfig.Text = "Change";
            this.buttonOnOffConfig.UseVisualStyleBackColor = true;
            this.buttonOnOffConfig.Click += new System.EventHandler(this.buttonOnOffConfig_Click);
            // 
            // labelOnOffConfig
            // 
            this.labelOnOffConfig.AutoSize = true;
            this.labelOnOffConfig.Location = new System.Drawing.Point(70, 661);
            this.labelOnOffConfig.Name = "labelOnOffConfig";
            this.labelOnOffConfig.Size = new System.Drawing.Size(98, 17);
            this.labelOnOffConfig.TabIndex = 21;
            this.labelOnOffConfig.Text = "On/ Off Config";
            // 
            // pictureOnOffConfigChanged
            // 
            this.pictureOnOffConfigChanged.Image = global::Melmetix.Core.UI.Properties.Resources.exclamation;
            this.pictureOnOffConfigChanged.Location = new System.Drawing.Point(170, 676);
            this.pictureOnOffConfigChanged.Name = "pictureOnOffConfigChanged";
            this.pictureOnOffConfigChanged.Size = new System.Drawing.Size(32, 32);
            this.pictureOnOffConfigChanged.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureOnOffConfigChanged.TabIndex = 25;
            this.pictureOnOffConfigChanged.TabStop = false;
            // 
            // lineRed
            // 
            this.lineRed.Image = global::Melmetix.Core.UI.Properties.Resources.line_red;
            this.lineRed.Location = new System.Drawing.Point(54, 154);
            this.lineRed.Name = "lineRed";
            this.lineRed.Size = new System.Drawing.Size(1, 522);
            this.lineRed.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.lineRed.TabIndex = 13;
            this.lineRed.TabStop = false;
            // 
            // lineBlue
            // 
            this.lineBlue.Image = global::Melmetix.Core.UI.Properties.Resources.line_blue;
            this.lineBlue.Location = new System.Drawing.Point(40, 105);
            this.lineBlue.Name = "lineBlue";
            this.lineBlue.Size = new System.Drawing.Size(1, 574);
            this.lineBlue.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.lineBlue.TabIndex = 12;
            this.lineBlue.TabStop = false;
            // 
            // monitorEnabled
            // 
            this.monitorEnabled.DefaultIndexIfValueIsNone = 3;
            this.monitorEnabled.HiddenIfValueIsNone = false;
            this.monitorEnabled.Image = global::Melmetix.Core.UI.Properties.Resources.enable_ua;
            this.monitorEnabled.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorEnabled.Images"))));
            this.monitorEnabled.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorEnabled.Images1"))));
            this.monitorEnabled.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorEnabled.Images2"))));
            this.monitorEnabled.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorEnabled.Images3"))));
            this.monitorEnabled.Location = new System.Drawing.Point(18, 669);
            this.monitorEnabled.MonitorItemName = "Status";
            this.monitorEnabled.Name = "monitorEnabled";
            this.monitorEnabled.Size = new System.Drawing.Size(50, 50);
            this.monitorEnabled.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.monitorEnabled.TabIndex = 18;
            this.monitorEnabled.TabStop = false;
            this.monitorEnabled.Click += new System.EventHandler(this.monitorEnabled_Click);
            // 
            // rectangleAggregation
            // 
            this.rectangleAggregation.Image = global::Melmetix.Core.UI.Properties.Resources.rectangle_aggregation;
            this.rectangleAggregation.Location = new System.Drawing.Point(5, 5);
            this.rectangleAggregation.Name = "rectangleAggregation";
            this.rectangleAggregation.Size = new System.Drawing.Size(242, 100);
            this.rectangleAggregation.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.rectangleAggregation.TabIndex = 26;
            this.rectangleAggregation.TabStop = false;
            // 
            // dcdcConverter3
            // 
            this.dcdcConverter3.Location = new System.Drawing.Point(29, 520);
            this.dcdcConverter3.MonitorItemName = "DCDCConverter3";
            this.dcdcConverter3.MonitorNamePrefix = "DCDCConverter3.";
            this.dcdcConverter3.Name = "dcdcConverter3";
            this.dcdcConverter3.Size = new System.Drawing.Size(400, 140);
            this.dcdcConverter3.TabIndex = 17;
            // 
            // dcdcConverter2
            // 
            this.dcdcConverter2.Location = new System.Drawing.Point(29, 385);
            this.dcdcConverter2.MonitorItemName = "DCDCConverter2";
            this.dcdcConverter2.MonitorNamePrefix = "DCDCConverter2.";
            this.dcdcConverter2.Name = "dcdcConverter2";
            this.dcdcConverter2.Size = new System.Drawing.Size(400, 140);
            this.dcdcConverter2.TabIndex = 16;
            // 
            // dcdcConverter1
            // 
            this.dcdcConverter1.Location = new System.Drawing.Point(29, 250);
            this.dcdcConverter1.MonitorItemName = "DCDCConverter1";
            this.dcdcConverter1.MonitorNamePrefix = "DCDCConverter1.";
            this.dcdcConverter1.Name = "dcdcConverter1";
            this.dcdcConverter1.Size = new System.Drawing.Size(400, 140);
            this.dcdcConverter1.TabIndex = 15;
            // 
            // dcdcConverter0
            // 
            this.dcdcConverter0.Location = new System.Drawing.Point(29, 115);
            this.dcdcConverter0.MonitorItemName = "DCDCConverter0";
            this.dcdcConverter0.MonitorNamePrefix = "DCDCConverter0.";
            this.dcdcConverter0.Name = "dcdcConverter0";
            this.dcdcConverter0.Size = new System.Drawing.Size(400, 140);
            this.dcdcConverter0.TabIndex = 14;
            // 
            // monitorMerge01a
            // 
            this.monitorMerge01a.DefaultIndexIfValueIsNone = 0;
            this.monitorMerge01a.HiddenIfValueIsNone = true;
            this.monitorMerge01a.Image = ((System.Drawing.Image)(resources.GetObject("monitorMerge01a.Image")));
            this.monitorMerge01a.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorMerge01a.Images"))));
            this.monitorMerge01a.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorMerge01a.Images1"))));
            this.monitorMerge01a.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorMerge01a.Images2"))));
            this.monitorMerge01a.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorMerge01a.Images3"))));
            this.monitorMerge01a.Location = new System.Drawing.Point(325, 220);
            this.monitorMerge01a.MonitorItemName = "Index";
            this.monitorMerge01a.Name = "monitorMerge01a";
            this.monitorMerge01a.Size = new System.Drawing.Size(3, 32);
            this.monitorMerge01a.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.monitorMerge01a.TabIndex = 27;
            this.monitorMerge01a.TabStop = false;
            this.monitorMerge01a.Visible = false;
            // 
            // monitorMerge12a
            // 
            this.monitorMerge12a.DefaultIndexIfValueIsNone = 0;
            this.monitorMerge12a.HiddenIfValueIsNone = true;
            this.monitorMerge12a.Image = ((System.Drawing.Image)(resources.GetObject("monitorMerge12a.Image")));
            this.monitorMerge12a.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorMerge12a.Images"))));
            this.monitorMerge12a.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorMerge12a.Images1"))));
            this.monitorMerge12a.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorMerge12a.Images2"))));
            this.monitorMerge12a.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorMerge12a.Images3"))));
            this.monitorMerge12a.Location = new System.Drawing.Point(325, 354);
            this.monitorMerge12a.MonitorItemName = "Index";
            this.monitorMerge12a.Name = "monitorMerge12a";
            this.monitorMerge12a.Size = new System.Drawing.Size(3, 32);
            this.monitorMerge12a.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.monitorMerge12a.TabIndex = 28;
            this.monitorMerge12a.TabStop = false;
            this.monitorMerge12a.Visible = false;
            // 
            // monitorMerge23a
            // 
            this.monitorMerge23a.DefaultIndexIfValueIsNone = 0;
            this.monitorMerge23a.HiddenIfValueIsNone = true;
            this.monitorMerge23a.Image = ((System.Drawing.Image)(resources.GetObject("monitorMerge23a.Image")));
            this.monitorMerge23a.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorMerge23a.Images"))));
            this.monitorMerge23a.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorMerge23a.Images1"))));
            this.monitorMerge23a.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorMerge23a.Images2"))));
            this.monitorMerge23a.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorMerge23a.Images3"))));
            this.monitorMerge23a.Location = new System.Drawing.Point(325, 489);
            this.monitorMerge23a.MonitorItemName = "Index";
            this.monitorMerge23a.Name = "monitorMerge23a";
            this.monitorMerge23a.Size = new System.Drawing.Size(3, 32);
            this.monitorMerge23a.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.monitorMerge23a.TabIndex = 29;
            this.monitorMerge23a.TabStop = false;
            this.monitorMerge23a.Visible = false;
            // 
            // monitorMerge01b
            // 
            this.monitorMerge01b.DefaultIndexIfValueIsNone = 0;
            this.monitorMerge01b.HiddenIfValueIsNone = true;
            this.monitorMerge01b.Image = ((System.Drawing.Image)(resources.GetObject("monitorMerge01b.Image")));
            this.monitorMerge01b.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorMerge01b.Images"))));
            this.monitorMerge01b.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorMerge01b.Images1"))));
            this.monitorMerge01b.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorMerge01b.Images2"))));
            this.monitorMerge01b.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorMerge01b.Images3"))));
            this.monitorMerge01b.Location = new System.Drawing.Point(325, 252);
            this.monitorMerge01b.MonitorItemName = "Index";
            this.monitorMerge01b.Name = "monitorMerge01b";
            this.monitorMerge01b.Size = new System.Drawing.Size(3, 32);
            this.monitorMerge01b.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.monitorMerge01b.TabIndex = 30;
            this.monitorMerge01b.TabStop = false;
            this.monitorMerge01b.Visible = false;
            // 
            // monitorMerge12b
            // 
            this.monitorMerge12b.DefaultIndexIfValueIsNone = 0;
            this.monitorMerge12b.HiddenIfValueIsNone = true;
            this.monitorMerge12b.Image = ((System.Drawing.Image)(resources.GetObject("monitorMerge12b.Image")));
            this.monitorMerge12b.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorMerge12b.Images"))));
            this.monitorMerge12b.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorMerge12b.Images1"))));
            this.monitorMerge12b.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorMerge12b.Images2"))));
            this.monitorMerge12b.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorMerge12b.Images3"))));
            this.monitorMerge12b.Location = new System.Drawing.Point(325, 386);
            this.monitorMerge12b.MonitorItemName = "Index";
            this.monitorMerge12b.Name = "monitorMerge12b";
            this.monitorMerge12b.Size = new System.Drawing.Size(3, 32);
            this.monitorMerge12b.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.monitorMerge12b.TabIndex = 31;
            this.monitorMerge12b.TabStop = false;
            this.monitorMerge12b.Visible = false;
            // 
            // monitorMerge23b
            // 
            this.monitorMerge23b.DefaultIndexIfValueIsNone = 0;
            this.monitorMerge23b.HiddenIfValueIsNone = true;
            this.monitorMerge23b.Image = ((System.Drawing.Image)(resources.GetObject("monitorMerge23b.Image")));
            this.monitorMerge23b.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorMerge23b.Images"))));
            this.monitorMerge23b.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorMerge23b.Images1"))));
            this.monitorMerge23b.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorMerge23b.Images2"))));
            this.monitorMerge23b.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorMerge23b.Images3"))));
            this.monitorMerge23b.Location = new System.Drawing.Point(325, 521);
            this.monitorMerge23b.MonitorItemName = "Index";
            this.monitorMerge23b.Name = "monitorMerge23b";
            this.monitorMerge23b.Size = new System.Drawing.Size(3, 32);
            this.monitorMerge23b.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.monitorMerge23b.TabIndex = 32;
            this.monitorMerge23b.TabStop = false;
            this.monitorMerge23b.Visible = false;
            // 
            // PowerArchitectureControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.monitorMerge23b);
            this.Controls.Add(this.monitorMerge12b);
            this.Controls.Add(this.monitorMerge01b);
            this.Controls.Add(this.monitorMerge23a);
            this.Controls.Add(this.monitorMerge12a);
            this.Controls.Add(this.monitorMerge01a);
            this.Controls.Add(this.monitorNetworkEfficiency);
            this.Controls.Add(this.monitorTotalIPPower);
            this.Controls.Add(this.monitorTotalOPPower);
            this.Controls.Add(this.rectangleAggregation);
            this.Controls.Add(this.pictureOnOffConfigChanged);
            this.Controls.Add(this.comboOnOffConfig);
            this.Controls.Add(this.buttonOnOffConfig);
            this.Controls.Add(this.labelOnOffConfig);
            this.Controls.Add(this.monitorEnableAllowed);
            this.Controls.Add(this.lineRed);
            this.Controls.Add(this.lineBlue);
            this.Controls.Add(this.monitorEnabled);
            this.Controls.Add(this.dcdcConverter3);
            this.Controls.Add(this.dcdcConverter2);
            this.Controls.Add(this.dcdcConverter1);
            this.Controls.Add(this.dcdcConverter0);
            this.Name = "PowerArchitectureControl";
            this.Size = new System.Drawing.Size(433, 741);
            ((System.ComponentModel.ISupportInitialize)(this.pictureOnOffConfigChanged)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lineRed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lineBlue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorEnabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rectangleAggregation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorMerge01a)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorMerge12a)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorMerge23a)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorMerge01b)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorMerge12b)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorMerge23b)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

		/// <summary>
		/// A click on this image raises either onEnable or onDisable.
		/// </summary>
		private MonitorImageControl monitorEnabled;

		/// <summary>
		/// Its Text decides which of the two callbacks a click on monitorEnabled raises.
		/// </summary>
		private MonitorValueControl monitorEnableAllowed;

		private MonitorValueControl monitorTotalOPPower;

		private MonitorValueControl monitorNetworkEfficiency;

		private MonitorValueControl monitorTotalIPPower;

		private MonitorImageControl monitorMerge01a;

		private MonitorImageControl monitorMerge12a;

		private MonitorImageControl monitorMerge23a;

		private MonitorImageControl monitorMerge01b;

		private MonitorImageControl monitorMerge12b;

		private MonitorImageControl monitorMerge23b;

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.PictureBox lineBlue;

		private System.Windows.Forms.PictureBox lineRed;

		private DCDCConverterMonitorControl dcdcConverter0;

		private DCDCConverterMonitorControl dcdcConverter1;

		private DCDCConverterMonitorControl dcdcConverter2;

		private DCDCConverterMonitorControl dcdcConverter3;

		private System.Windows.Forms.ComboBox comboOnOffConfig;
		private System.Windows.Forms.Button buttonOnOffConfig;
		private System.Windows.Forms.Label labelOnOffConfig;
		private System.Windows.Forms.PictureBox pictureOnOffConfigChanged;
		private System.Windows.Forms.PictureBox rectangleAggregation;

    }
}
