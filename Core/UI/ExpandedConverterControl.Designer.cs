using System;
using System.ComponentModel;
using System.Drawing;

using Melmetix.MonitorControlLibrary;
using Melmetix.Core.Entity;

namespace Melmetix.Core.UI
{
    partial class ExpandedConverterControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ImageList imageListStatus;
        private MonitorValueControl monitorSlaveAddress;
        private System.Windows.Forms.Label labelOutputB;
        private System.Windows.Forms.Label labelOutputA;
        private MonitorImageControl monitorOutputB;
        private MonitorImageControl monitorOutputA;
        private MonitorImageControl monitorInput;
        private LoadInfoControl inputInfo;
        private LoadInfoControl loadInfoA;
        private LoadInfoControl loadInfoB;
        private MonitorValueControl monitorTemperature;
        private MonitorValueControl monitorEfficiency;
        private MonitorValueControl monitorDissipation;
        private MonitorImageControl monitorConverterBox;
        private MonitorImageControl monitorOutputLineB2A;
        private MonitorImageControl monitorOutputLineB;
        private MonitorImageControl monitorOutputLineA;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExpandedConverterControl));
            this.imageListStatus = new System.Windows.Forms.ImageList(this.components);
            this.monitorSlaveAddress = new MonitorValueControl();
            this.labelOutputB = new System.Windows.Forms.Label();
            this.labelOutputA = new System.Windows.Forms.Label();
            this.monitorOutputB = new MonitorImageControl();
            this.monitorOutputA = new MonitorImageControl();
            this.monitorInput = new MonitorImageControl();
            this.inputInfo = new LoadInfoControl();
            this.loadInfoA = new LoadInfoControl();
            this.loadInfoB = new LoadInfoControl();
            this.monitorTemperature = new MonitorValueControl();
            this.monitorEfficiency = new MonitorValueControl();
            this.monitorDissipation = new MonitorValueControl();
            this.monitorConverterBox = new MonitorImageControl();
            this.monitorOutputLineB2A = new MonitorImageControl();
            this.monitorOutputLineB = new MonitorImageControl();
            this.monitorOutputLineA = new MonitorImageControl();
            ((System.ComponentModel.ISupportInitialize)(this.monitorOutputB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorOutputA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorConverterBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorOutputLineB2A)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorOutputLineB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorOutputLineA)).BeginInit();
            this.SuspendLayout();
            // 
            // imageListStatus
            // 
            this.imageListStatus.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListStatus.ImageStream")));
            this.imageListStatus.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListStatus.Images.SetKeyName(0, "thin-red-arrow.png");
            this.imageListStatus.Images.SetKeyName(1, "thick-red-arrow.png");
            this.imageListStatus.Images.SetKeyName(2, "thin-green-arrow.png");
            this.imageListStatus.Images.SetKeyName(3, "thick-green-arrow.png");
            // 
            // monitorSlaveAddress
            // 
            this.monitorSlaveAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.monitorSlaveAddress.FormatString = "Address: 0x{0:X2}";
            this.monitorSlaveAddress.Location = new System.Drawing.Point(162, 44);
            this.monitorSlaveAddress.MonitorItemName = "Converter.SlaveAddress";
            this.monitorSlaveAddress.Name = "monitorSlaveAddress";
            this.monitorSlaveAddress.ReadOnly = true;
            this.monitorSlaveAddress.Size = new System.Drawing.Size(180, 22);
            this.monitorSlaveAddress.TabIndex = 16;
            // 
            // labelOutputB
            // 
            this.labelOutputB.AutoSize = true;
            this.labelOutputB.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelOutputB.Location = new System.Drawing.Point(344, 138);
            this.labelOutputB.Name = "labelOutputB";
            this.labelOutputB.Size = new System.Drawing.Size(25, 25);
            this.labelOutputB.TabIndex = 14;
            this.labelOutputB.Text = "B";
            this.labelOutputB.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelOutputA
            // 
            this.labelOutputA.AutoSize = true;
            this.labelOutputA.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelOutputA.Location = new System.Drawing.Point(344, 28);
            this.labelOutputA.Name = "labelOutputA";
            this.labelOutputA.Size = new System.Drawing.Size(26, 25);
            this.labelOutputA.TabIndex = 13;
            this.labelOutputA.Text = "A";
            this.labelOutputA.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // monitorOutputB
            // 
            this.monitorOutputB.BackColor = System.Drawing.Color.Transparent;
            this.monitorOutputB.DefaultIndexIfValueIsNone = 0;
            this.monitorOutputB.HiddenIfValueIsNone = true;
            this.monitorOutputB.Image = ((System.Drawing.Image)(resources.GetObject("monitorOutputB.Image")));
            this.monitorOutputB.Images.Add(((MonitorStateImage)(resources.GetObject("monitorOutputB.Images"))));
            this.monitorOutputB.Images.Add(((MonitorStateImage)(resources.GetObject("monitorOutputB.Images1"))));
            this.monitorOutputB.Images.Add(((MonitorStateImage)(resources.GetObject("monitorOutputB.Images2"))));
            this.monitorOutputB.Images.Add(((MonitorStateImage)(resources.GetObject("monitorOutputB.Images3"))));
            this.monitorOutputB.Location = new System.Drawing.Point(377, 145);
            this.monitorOutputB.MonitorItemName = "Index";
            this.monitorOutputB.Name = "monitorOutputB";
            this.monitorOutputB.Size = new System.Drawing.Size(59, 10);
            this.monitorOutputB.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.monitorOutputB.TabIndex = 12;
            this.monitorOutputB.TabStop = false;
            // 
            // monitorOutputA
            // 
            this.monitorOutputA.BackColor = System.Drawing.Color.Transparent;
            this.monitorOutputA.DefaultIndexIfValueIsNone = 0;
            this.monitorOutputA.HiddenIfValueIsNone = true;
            this.monitorOutputA.Image = ((System.Drawing.Image)(resources.GetObject("monitorOutputA.Image")));
            this.monitorOutputA.Images.Add(((MonitorStateImage)(resources.GetObject("monitorOutputA.Images"))));
            this.monitorOutputA.Images.Add(((MonitorStateImage)(resources.GetObject("monitorOutputA.Images1"))));
            this.monitorOutputA.Images.Add(((MonitorStateImage)(resources.GetObject("monitorOutputA.Images2"))));
            this.monitorOutputA.Images.Add(((MonitorStateImage)(resources.GetObject("monitorOutputA.Images3"))));
            this.monitorOutputA.Location = new System.Drawing.Point(377, 35);
            this.monitorOutputA.Margin = new System.Windows.Forms.Padding(0);
            this.monitorOutputA.MonitorItemName = "Index";
            this.monitorOutputA.Name = "monitorOutputA";
            this.monitorOutputA.Size = new System.Drawing.Size(59, 10);
            this.monitorOutputA.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.monitorOutputA.TabIndex = 11;
            this.monitorOutputA.TabStop = false;
            // 
            // monitorInput
            // 
            this.monitorInput.DefaultIndexIfValueIsNone = 0;
            this.monitorInput.HiddenIfValueIsNone = true;
            this.monitorInput.Image = ((System.Drawing.Image)(resources.GetObject("monitorInput.Image")));
            this.monitorInput.Images.Add(((MonitorStateImage)(resources.GetObject("monitorInput.Images"))));
            this.monitorInput.Images.Add(((MonitorStateImage)(resources.GetObject("monitorInput.Images1"))));
            this.monitorInput.Images.Add(((MonitorStateImage)(resources.GetObject("monitorInput.Images2"))));
            this.monitorInput.Images.Add(((MonitorStateImage)(resources.GetObject("monitorInput.Images3"))));
            this.monitorInput.InitialImage = ((System.Drawing.Image)(resources.GetObject("monitorInput.InitialImage")));
            this.monitorInput.Location = new System.Drawing.Point(79, 91);
            this.monitorInput.MonitorItemName = "Index";
            this.monitorInput.Name = "monitorInput";
            this.monitorInput.Size = new System.Drawing.Size(60, 10);
            this.monitorInput.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.monitorInput.TabIndex = 17;
            this.monitorInput.TabStop = false;
            // 
            // inputInfo
            // 
            this.inputInfo.Location = new System.Drawing.Point(5, 64);
            this.inputInfo.Margin = new System.Windows.Forms.Padding(0);
            this.inputInfo.MonitorNamePrefix = "Converter.Input.";
            this.inputInfo.Name = "inputInfo";
            this.inputInfo.Size = new System.Drawing.Size(72, 62);
            this.inputInfo.TabIndex = 18;
            // 
            // loadInfoA
            // 
            this.loadInfoA.Location = new System.Drawing.Point(436, 9);
            this.loadInfoA.Margin = new System.Windows.Forms.Padding(0);
            this.loadInfoA.MonitorNamePrefix = "Converter.OutputA.";
            this.loadInfoA.Name = "loadInfoA";
            this.loadInfoA.Size = new System.Drawing.Size(72, 62);
            this.loadInfoA.TabIndex = 20;
            // 
            // loadInfoB
            // 
            this.loadInfoB.Location = new System.Drawing.Point(436, 119);
            this.loadInfoB.Margin = new System.Windows.Forms.Padding(0);
            this.loadInfoB.MonitorNamePrefix = "Converter.OutputB.";
            this.loadInfoB.Name = "loadInfoB";
            this.loadInfoB.Size = new System.Drawing.Size(72, 62);
            this.loadInfoB.TabIndex = 21;
            // 
            // monitorTemperature
            // 
            this.monitorTemperature.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.monitorTemperature.FormatString = "Temperature: {0:F2}  ̊C";
            this.monitorTemperature.Location = new System.Drawing.Point(162, 71);
            this.monitorTemperature.MonitorItemName = "Converter.Temperature";
            this.monitorTemperature.Name = "monitorTemperature";
            this.monitorTemperature.ReadOnly = true;
            this.monitorTemperature.Size = new System.Drawing.Size(180, 22);
            this.monitorTemperature.TabIndex = 22;
            // 
            // monitorEfficiency
            // 
            this.monitorEfficiency.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.monitorEfficiency.FormatString = "Efficiency: {0:P2}";
            this.monitorEfficiency.Location = new System.Drawing.Point(162, 95);
            this.monitorEfficiency.MonitorItemName = "Efficiency";
            this.monitorEfficiency.Name = "monitorEfficiency";
            this.monitorEfficiency.ReadOnly = true;
            this.monitorEfficiency.Size = new System.Drawing.Size(180, 22);
            this.monitorEfficiency.TabIndex = 23;
            // 
            // monitorDissipation
            // 
            this.monitorDissipation.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.monitorDissipation.FormatString = "Dissipation: {0:F2} W";
            this.monitorDissipation.Location = new System.Drawing.Point(162, 119);
            this.monitorDissipation.MonitorItemName = "Dissipation";
            this.monitorDissipation.Name = "monitorDissipation";
            this.monitorDissipation.ReadOnly = true;
            this.monitorDissipation.Size = new System.Drawing.Size(180, 22);
            this.monitorDissipation.TabIndex = 24;
            // 
            // monitorConverterBox
            // 
            this.monitorConverterBox.DefaultIndexIfValueIsNone = 4;
            this.monitorConverterBox.HiddenIfValueIsNone = false;
            this.monitorConverterBox.Image = ((System.Drawing.Image)(resources.GetObject("monitorConverterBox.Image")));
            this.monitorConverterBox.Images.Add(((MonitorStateImage)(resources.GetObject("monitorConverterBox.Images"))));
            this.monitorConverterBox.Images.Add(((MonitorStateImage)(resources.GetObject("monitorConverterBox.Images1"))));
            this.monitorConverterBox.Images.Add(((MonitorStateImage)(resources.GetObject("monitorConverterBox.Images2"))));
            this.monitorConverterBox.Images.Add(((MonitorStateImage)(resources.GetObject("monitorConverterBox.Images3"))));
            this.monitorConverterBox.Images.Add(((MonitorStateImage)(resources.GetObject("monitorConverterBox.Images4"))));
            this.monitorConverterBox.InitialImage = ((System.Drawing.Image)(resources.GetObject("monitorConverterBox.InitialImage")));
            this.monitorConverterBox.Location = new System.Drawing.Point(137, 5);
            this.monitorConverterBox.MonitorItemName = "Index";
            this.monitorConverterBox.Name = "monitorConverterBox";
            this.monitorConverterBox.Size = new System.Drawing.Size(240, 180);
            this.monitorConverterBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.monitorConverterBox.TabIndex = 25;
            this.monitorConverterBox.TabStop = false;
            // 
            // monitorOutputLineB2A
            // 
            this.monitorOutputLineB2A.DefaultIndexIfValueIsNone = 0;
            this.monitorOutputLineB2A.HiddenIfValueIsNone = true;
            this.monitorOutputLineB2A.Image = global::Melmetix.Core.UI.Properties.Resources.line_green;
            this.monitorOutputLineB2A.Images.Add(((MonitorStateImage)(resources.GetObject("monitorOutputLineB2A.Images"))));
            this.monitorOutputLineB2A.Images.Add(((MonitorStateImage)(resources.GetObject("monitorOutputLineB2A.Images1"))));
            this.monitorOutputLineB2A.Images.Add(((MonitorStateImage)(resources.GetObject("monitorOutputLineB2A.Images2"))));
            this.monitorOutputLineB2A.Images.Add(((MonitorStateImage)(resources.GetObject("monitorOutputLineB2A.Images3"))));
            this.monitorOutputLineB2A.Location = new System.Drawing.Point(404, 42);
            this.monitorOutputLineB2A.MonitorItemName = "Index";
            this.monitorOutputLineB2A.Name = "monitorOutputLineB2A";
            this.monitorOutputLineB2A.Size = new System.Drawing.Size(3, 107);
            this.monitorOutputLineB2A.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.monitorOutputLineB2A.TabIndex = 26;
            this.monitorOutputLineB2A.TabStop = false;
            // 
            // monitorOutputLineB
            // 
            this.monitorOutputLineB.DefaultIndexIfValueIsNone = 0;
            this.monitorOutputLineB.HiddenIfValueIsNone = true;
            this.monitorOutputLineB.Image = global::Melmetix.Core.UI.Properties.Resources.hline_green;
            this.monitorOutputLineB.Images.Add(((MonitorStateImage)(resources.GetObject("monitorOutputLineB.Images"))));
            this.monitorOutputLineB.Images.Add(((MonitorStateImage)(resources.GetObject("monitorOutputLineB.Images1"))));
            this.monitorOutputLineB.Images.Add(((MonitorStateImage)(resources.GetObject("monitorOutputLineB.Images2"))));
            this.monitorOutputLineB.Images.Add(((MonitorStateImage)(resources.GetObject("monitorOutputLineB.Images3"))));
            this.monitorOutputLineB.Location = new System.Drawing.Point(377, 149);
            this.monitorOutputLineB.MonitorItemName = "Index";
            this.monitorOutputLineB.Name = "monitorOutputLineB";
            this.monitorOutputLineB.Size = new System.Drawing.Size(30, 3);
            this.monitorOutputLineB.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.monitorOutputLineB.TabIndex = 27;
            this.monitorOutputLineB.TabStop = false;
            // 
            // monitorOutputLineA
            // 
            this.monitorOutputLineA.DefaultIndexIfValueIsNone = 0;
            this.monitorOutputLineA.HiddenIfValueIsNone = true;
            this.monitorOutputLineA.Image = global::Melmetix.Core.UI.Properties.Resources.hline_green_thick;
            this.monitorOutputLineA.Images.Add(((MonitorStateImage)(resources.GetObject("monitorOutputLineA.Images"))));
            this.monitorOutputLineA.Images.Add(((MonitorStateImage)(resources.GetObject("monitorOutputLineA.Images1"))));
            this.monitorOutputLineA.Images.Add(((MonitorStateImage)(resources.GetObject("monitorOutputLineA.Images2"))));
            this.monitorOutputLineA.Images.Add(((MonitorStateImage)(resources.GetObject("monitorOutputLineA.Images3"))));
            this.monitorOutputLineA.Location = new System.Drawing.Point(377, 38);
            this.monitorOutputLineA.MonitorItemName = "Index";
            this.monitorOutputLineA.Name = "monitorOutputLineA";
            this.monitorOutputLineA.Size = new System.Drawing.Size(30, 3);
            this.monitorOutputLineA.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.monitorOutputLineA.TabIndex = 28;
            this.monitorOutputLineA.TabStop = false;
            // 
            // ExpandedConverterControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.monitorOutputLineB2A);
            this.Controls.Add(this.monitorOutputLineA);
            this.Controls.Add(this.monitorEfficiency);
            this.Controls.Add(this.monitorDissipation);
            this.Controls.Add(this.monitorSlaveAddress);
            this.Controls.Add(this.monitorTemperature);
            this.Controls.Add(this.labelOutputB);
            this.Controls.Add(this.labelOutputA);
            this.Controls.Add(this.monitorConverterBox);
            this.Controls.Add(this.monitorOutputLineB);
            this.Controls.Add(this.monitorInput);
            this.Controls.Add(this.monitorOutputB);
            this.Controls.Add(this.monitorOutputA);
            this.Controls.Add(this.loadInfoB);
            this.Controls.Add(this.inputInfo);
            this.Controls.Add(this.loadInfoA);
            this.Name = "ExpandedConverterControl";
            this.Size = new System.Drawing.Size(513, 190);
            ((System.ComponentModel.ISupportInitialize)(this.monitorOutputB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorOutputA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorConverterBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorOutputLineB2A)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorOutputLineB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorOutputLineA)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
