/*
 * Stacks four DC-DC converter panels with six merge-line segments, and acts as one monitor item
 * that is fed a PowerConversionModel. Each update recomputes the segments through
 * PowerArchitectureLinesUtil inside PerformSafely and turns off HourGlass. After that block, the
 * update is passed to the after-update callback.
 */
using System;
using System.Windows.Forms;
using Melmetix.Core.Model;
using Melmetix.MonitorControlLibrary;
using Melmetix.Util;
using Melmetix.Core.UI.Properties;

namespace Melmetix.Core.UI {
    public class SimplePowerArchitectureControl : UserControl, MonitorItemGroup, MonitorItem {
		private DCDCConverterControl dcdcConverter0;
		private DCDCConverterControl dcdcConverter1;
		private DCDCConverterControl dcdcConverter2;
		private DCDCConverterControl dcdcConverter3;
		private PictureBox lineBlue;
		private MonitorImageControl monitorMerge01b;
		private MonitorImageControl monitorMerge01a;
		private MonitorImageControl monitorMerge12b;
		private MonitorImageControl monitorMerge12a;
		private MonitorImageControl monitorMerge23b;
		private MonitorImageControl monitorMerge23a;

        private String monitorItemName = "Name";
        /// <summary>
        /// Defaults to a no-op, so update can call it before SetOnAfterUpdate has been used.
        /// </summary>
        private Action<MonitorItem, object> onAfterUpdate = (item, value) => {};

        private System.ComponentModel.IContainer components = null;

        public SimplePowerArchitectureControl() {
            InitializeComponent();
        }

        public String MonitorItemName {
            get { return monitorItemName; }
            set { 
                monitorItemName = value;
            }
        }

        /// <summary>
        /// Built fresh on each read: the four panels and this control come first, then each panel's
        /// own items. The merge segments are not listed.
        /// </summary>
        public MonitorItemList MonitorItems {
            get {
				return new MonitorItemList(dcdcConverter0, dcdcConverter1, dcdcConverter2, dcdcConverter3, this)
						  .Append(dcdcConverter0.MonitorItems)
						  .Append(dcdcConverter1.MonitorItems)
						  .Append(dcdcConverter2.MonitorItems)
						  .Append(dcdcConverter3.MonitorItems);
            }
        }

        public void SetOnAfterUpdate(Action<MonitorItem, object> onAfterUpdate) {
            this.onAfterUpdate = onAfterUpdate;
        }

        /// <summary>
        /// Each panel's click is forwarded with its fixed index, 0 to 3.
        /// </summary>
        public void SetOnConverterClicked(Action<int> onConverterClicked) {
            dcdcConverter0.SetOnClicked(() => onConverterClicked(0));
            dcdcConverter1.SetOnClicked(() => onConverterClicked(1));
            dcdcConverter2.SetOnClicked(() => onConverterClicked(2));
            dcdcConverter3.SetOnClicked(() => onConverterClicked(3));
        }

        public void update(object value) {
            // A value that is not a PowerConversionModel throws InvalidCastException here, before
            // any drawing.
            PowerConversionModel model = (PowerConversionModel)value;

            this.PerformSafely(() => {
                PowerArchitectureLinesUtil util = new PowerArchitectureLinesUtil(
                    this.monitorMerge01a, this.monitorMerge01b, 
                    this.monitorMerge12a, this.monitorMerge12b, 
                    this.monitorMerge23a, this.monitorMerge23b);
                util.updateMergedOutputLines(model);

				if (HourGlass.Enabled)
					HourGlass.Enabled = false;
            });
            onAfterUpdate(this, value);
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Panels sit 140 px apart at y 50, 190, 330 and 470, each 130 px tall. Each gap is bridged
        /// at x 296 by an a/b pair of 34 px segments, for example 01a at 151–185 and 01b at
        /// 185–219. The segments start hidden, with HiddenIfValueIsNone set.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SimplePowerArchitectureControl));
            this.dcdcConverter0 = new DCDCConverterControl();
            this.dcdcConverter1 = new DCDCConverterControl();
            this.dcdcConverter2 = new DCDCConverterControl();
            this.dcdcConverter3 = new DCDCConverterControl();
            this.lineBlue = new PictureBox();
            this.monitorMerge01b = new MonitorImageControl();
            this.monitorMerge01a = new MonitorImageControl();
            this.monitorMerge12b = new MonitorImageControl();
            this.monitorMerge12a = new MonitorImageControl();
            this.monitorMerge23b = new MonitorImageControl();
            this.monitorMerge23a = new MonitorImageControl();
            ((System.ComponentModel.ISupportInitialize)(this.lineBlue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorMerge01b)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorMerge01a)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorMerge12b)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorMerge12a)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorMerge23b)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorMerge23a)).BeginInit();
            this.SuspendLayout();
            // 
            // dcdcConverter0
            // 
            this.dcdcConverter0.Location = new System.Drawing.Point(5, 50);
            this.dcdcConverter0.MonitorItemName = "DCDCConverter0";
            this.dcdcConverter0.MonitorNamePrefix = "DCDCConverter0.";
            this.dcdcConverter0.Name = "dcdcConverter0";
            this.dcdcConverter0.Size = new System.Drawing.Size(380, 130);
            this.dcdcConverter0.TabIndex = 0;
            // 
            // dcdcConverter1
            // 
            this.dcdcConverter1.Location = new System.Drawing.Point(5, 190);
            this.dcdcConverter1.MonitorItemName = "DCDCConverter1";
            this.dcdcConverter1.MonitorNamePrefix = "DCDCConverter1.";
            this.dcdcConverter1.Name = "dcdcConverter1";
            this.dcdcConverter1.Size = new System.Drawing.Size(380, 130);
            this.dcdcConverter1.TabIndex = 1;
            // 
            // dcdcConverter2
            // 
            this.dcdcConverter2.Location = new System.Drawing.Point(5, 330);
            this.dcdcConverter2.MonitorItemName = "DCDCConverter2";
            this.dcdcConverter2.MonitorNamePrefix = "DCDCConverter2.";
            this.dcdcConverter2.Name = "dcdcConverter2";
            this.dcdcConverter2.Size = new System.Drawing.Size(380, 130);
            this.dcdcConverter2.TabIndex = 2;
            // 
            // dcdcConverter3
            // 
            this.dcdcConverter3.Location = new System.Drawing.Point(5, 470);
            this.dcdcConverter3.MonitorItemName = "DCDCConverter3";
            this.dcdcConverter3.MonitorNamePrefix = "DCDCConverter3.";
            this.dcdcConverter3.Name = "dcdcConverter3";
            this.dcdcConverter3.Size = new System.Drawing.Size(380, 130);
            this.dcdcConverter3.TabIndex = 3;
            // 
            // lineBlue
            // 
            this.lineBlue.Image = Resources.line_blue;
            this.lineBlue.Location = new System.Drawing.Point(10, 5);
            this.lineBlue.Name = "lineBlue";
            this.lineBlue.Size = new System.Drawing.Size(1, 532);
            this.lineBlue.SizeMode = PictureBoxSizeMode.StretchImage;
            this.lineBlue.TabIndex = 13;
            this.lineBlue.TabStop = false;
            // 
            // monitorMerge01b
            // 
            this.monitorMerge01b.DefaultIndexIfValueIsNone = 0;
            this.monitorMerge01b.HiddenIfValueIsNone = true;
            this.monitorMerge01b.Image = ((System.Drawing.Image)(resources.GetObject("monitorMerge01b.Image")));
            this.monitorMerge01b.Images.Add(((MonitorStateImage)(resources.GetObject("monitorMerge01b.Images"))));
            this.monitorMerge01b.Images.Add(((MonitorStateImage)(resources.GetObject("monitorMerge01b.Images1"))));
            this.monitorMerge01b.Images.Add(((MonitorStateImage)(resources.GetObject("monitorMerge01b.Images2"))));
            this.monitorMerge01b.Images.Add(((MonitorStateImage)(resources.GetObject("monitorMerge01b.Images3"))));
            this.monitorMerge01b.Location = new System.Drawing.Point(296, 185);
            this.monitorMerge01b.MonitorItemName = "Index";
            this.monitorMerge01b.Name = "monitorMerge01b";
            this.monitorMerge01b.Size = new System.Drawing.Size(3, 34);
            this.monitorMerge01b.SizeMode = PictureBoxSizeMode.StretchImage;
            this.monitorMerge01b.TabIndex = 32;
            this.monitorMerge01b.TabStop = false;
            this.monitorMerge01b.Visible = false;
            // 
            // monitorMerge01a
            // 
            this.monitorMerge01a.DefaultIndexIfValueIsNone = 0;
            this.monitorMerge01a.HiddenIfValueIsNone = true;
            this.monitorMerge01a.Image = ((System.Drawing.Image)(resources.GetObject("monitorMerge01a.Image")));
            this.monitorMerge01a.Images.Add(((MonitorStateImage)(resources.GetObject("monitorMerge01a.Images"))));
            this.monitorMerge01a.Images.Add(((MonitorStateImage)(resources.GetObject("monitorMerge01a.Images1"))));
            this.monitorMerge01a.Images.Add(((MonitorStateImage)(resources.GetObject("monitorMerge01a.Images2"))));
            this.monitorMerge01a.Images.Add(((MonitorStateImage)(resources.GetObject("monitorMerge01a.Images3"))));
            this.monitorMerge01a.Location = new System.Drawing.Point(296, 151);
            this.monitorMerge01a.MonitorItemName = "Index";
            this.monitorMerge01a.Name = "monitorMerge01a";
            this.monitorMerge01a.Size = new System.Drawing.Size(3, 34);
            this.monitorMerge01a.SizeMode = PictureBoxSizeMode.StretchImage;
            this.monitorMerge01a.TabIndex = 31;
            this.monitorMerge01a.TabStop = false;
            this.monitorMerge01a.Visible = false;
            // 
            // monitorMerge12b
            // 
            this.monitorMerge12b.DefaultIndexIfValueIsNone = 0;
            this.monitorMerge12b.HiddenIfValueIsNone = true;
            this.monitorMerge12b.Image = ((System.Drawing.Image)(resources.GetObject("monitorMerge12b.Image")));
            this.monitorMerge12b.Images.Add(((MonitorStateImage)(resources.GetObject("monitorMerge12b.Images"))));
            this.monitorMerge12b.Images.Add(((MonitorStateImage)(resources.GetObject("monitorMerge12b.Images1"))));
            this.monitorMerge12b.Images.Add(((MonitorStateImage)(resources.GetObject("monitorMerge12b.Images2"))));
            this.monitorMerge12b.Images.Add(((MonitorStateImage)(resources.GetObject("monitorMerge12b.Images3"))));
            this.monitorMerge12b.Location = new System.Drawing.Point(296, 324);
            this.monitorMerge12b.MonitorItemName = "Index";
            this.monitorMerge12b.Name = "monitorMerge12b";
            this.monitorMerge12b.Size = new System.Drawing.Size(3, 34);
            this.monitorMerge12b.SizeMode = PictureBoxSizeMode.StretchImage;
            this.monitorMerge12b.TabIndex = 34;
            this.monitorMerge12b.TabStop = false;
            this.monitorMerge12b.Visible = false;
            // 
            // monitorMerge12a
            // 
            this.monitorMerge12a.DefaultIndexIfValueIsNone = 0;
            this.monitorMerge12a.HiddenIfValueIsNone = true;
            this.monitorMerge12a.Image = ((System.Drawing.Image)(resources.GetObject("monitorMerge12a.Image")));
            this.monitorMerge12a.Images.Add(((MonitorStateImage)(resources.GetObject("monitorMerge12a.Images"))));
            this.monitorMerge12a.Images.Add(((MonitorStateImage)(resources.GetObject("monitorMerge12a.Images1"))));
            this.monitorMerge12a.Images.Add(((MonitorStateImage)(resources.GetObject("monitorMerge12a.Images2"))));
            this.monitorMerge12a.Images.Add(((MonitorStateImage)(resources.GetObject("monitorMerge12a.Images3"))));
            this.monitorMerge12a.Location = new System.Drawing.Point(296, 290);
            this.monitorMerge12a.MonitorItemName = "Index";
            this.monitorMerge12a.Name = "monitorMerge12a";
            this.monitorMerge12a.Size = new System.Drawing.Size(3, 34);
            this.monitorMerge12a.SizeMode = PictureBoxSizeMode.StretchImage;
            this.monitorMerge12a.TabIndex = 33;
            this.monitorMerge12a.TabStop = false;
            this.monitorMerge12a.Visible = false;
            // 
            // monitorMerge23b
            // 
            this.monitorMerge23b.DefaultIndexIfValueIsNone = 0;
            this.monitorMerge23b.HiddenIfValueIsNone = true;
            this.monitorMerge23b.Image = ((System.Drawing.Image)(resources.GetObject("monitorMerge23b.Image")));
            this.monitorMerge23b.Images.Add(((MonitorStateImage)(resources.GetObject("monitorMerge23b.Images"))));
            this.monitorMerge23b.Images.Add(((MonitorStateImage)(resources.GetObject("monitorMerge23b.Images1"))));
            this.monitorMerge23b.Images.Add(((MonitorStateImage)(resources.GetObject("monitorMerge23b.Images2"))));
            this.monitorMerge23b.Images.Add(((MonitorStateImage)(resources.GetObject("monitorMerge23b.Images3"))));
            this.monitorMerge23b.Location = new System.Drawing.Point(296, 464);
            this.monitorMerge23b.MonitorItemName = "Index";
            this.monitorMerge23b.Name = "monitorMerge23b";
            this.monitorMerge23b.Size = new System.Drawing.Size(3, 34);
            this.monitorMerge23b.SizeMode = PictureBoxSizeMode.StretchImage;
            this.monitorMerge23b.TabIndex = 36;
            this.monitorMerge23b.TabStop = false;
            this.monitorMerge23b.Visible = false;
            // 
            // monitorMerge23a
            // 
            this.monitorMerge23a.DefaultIndexIfValueIsNone = 0;
            this.monitorMerge23a.HiddenIfValueIsNone = true;
            this.monitorMerge23a.Image = ((System.Drawing.Image)(resources.GetObject("monitorMerge23a.Image")));
            this.monitorMerge23a.Images.Add(((MonitorStateImage)(resources.GetObject("monitorMerge23a.Images"))));
            this.monitorMerge23a.Images.Add(((MonitorStateImage)(resources.GetObject("monitorMerge23a.Images1"))));
            this.monitorMerge23a.Images.Add(((MonitorStateImage)(resources.GetObject("monitorMerge23a.Images2"))));
            this.monitorMerge23a.Images.Add(((MonitorStateImage)(resources.GetObject("monitorMerge23a.Images3"))));
            this.monitorMerge23a.Location = new System.Drawing.Point(296, 430);
            this.monitorMerge23a.MonitorItemName = "Index";
            this.monitorMerge23a.Name = "monitorMerge23a";
            this.monitorMerge23a.Size = new System.Drawing.Size(3, 34);
            this.monitorMerge23a.SizeMode = PictureBoxSizeMode.StretchImage;
            this.monitorMerge23a.TabIndex = 35;
            this.monitorMerge23a.TabStop = false;
            this.monitorMerge23a.Visible = false;
            // 
            // SimplePowerArchitectureControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.monitorMerge23b);
            this.Controls.Add(this.monitorMerge23a);
            this.Controls.Add(this.monitorMerge12b);
            this.Controls.Add(this.monitorMerge12a);
            this.Controls.Add(this.monitorMerge01b);
            this.Controls.Add(this.monitorMerge01a);
            this.Controls.Add(this.lineBlue);
            this.Controls.Add(this.dcdcConverter3);
            this.Controls.Add(this.dcdcConverter2);
            this.Controls.Add(this.dcdcConverter1);
            this.Controls.Add(this.dcdcConverter0);
            this.Name = "SimplePowerArchitectureControl";
            this.Size = new System.Drawing.Size(390, 605);
            ((System.ComponentModel.ISupportInitialize)(this.lineBlue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorMerge01b)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorMerge01a)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorMerge12b)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorMerge12a)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorMerge23b)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorMerge23a)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
