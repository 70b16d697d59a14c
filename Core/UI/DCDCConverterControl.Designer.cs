namespace Melmetix.Core.UI
{
    partial class DCDCConverterControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DCDCConverterControl));
            this.imageListStatus = new System.Windows.Forms.ImageList(this.components);
            this.labelOutputA = new System.Windows.Forms.Label();
            this.labelOutputB = new System.Windows.Forms.Label();
            this.monitorSlaveAddress = new Melmetix.MonitorControlLibrary.MonitorValueControl();
            this.loadInfoB = new LoadInfoControl();
            this.loadInfoA = new LoadInfoControl();
            this.monitorOutputLineB = new Melmetix.MonitorControlLibrary.MonitorImageControl();
            this.monitorConverterBox = new Melmetix.MonitorControlLibrary.MonitorImageControl();
            this.arrowInput = new System.Windows.Forms.PictureBox();
            this.monitorOutputB = new Melmetix.MonitorControlLibrary.MonitorImageControl();
            this.monitorOutputA = new Melmetix.MonitorControlLibrary.MonitorImageControl();
            this.monitorOutputLineB2A = new Melmetix.MonitorControlLibrary.MonitorImageControl();
            this.monitorOutputLineA = new Melmetix.MonitorControlLibrary.MonitorImageControl();
            ((System.ComponentModel.ISupportInitialize)(this.monitorOutputLineB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorConverterBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.arrowInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorOutputB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorOutputA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorOutputLineB2A)).BeginInit();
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
            // labelOutputA
            // 
            this.labelOutputA.AutoSize = true;
            this.labelOutputA.Location = new System.Drawing.Point(241, 21);
            this.labelOutputA.Name = "labelOutputA";
            this.labelOutputA.Size = new System.Drawing.Size(17, 17);
            this.labelOutputA.TabIndex = 7;
            this.labelOutputA.Text = "A";
            // 
            // labelOutputB
            // 
            this.labelOutputB.AutoSize = true;
            this.labelOutputB.Location = new System.Drawing.Point(241, 91);
            this.labelOutputB.Name = "labelOutputB";
            this.labelOutputB.Size = new System.Drawing.Size(17, 17);
            this.labelOutputB.TabIndex = 8;
            this.labelOutputB.Text = "B";
            // 
            // monitorSlaveAddress
            // 
            this.monitorSlaveAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.monitorSlaveAddress.FormatString = "0x{0:X2}";
            this.monitorSlaveAddress.Location = new System.Drawing.Point(159, 54);
            this.monitorSlaveAddress.MonitorItemName = "Converter.SlaveAddress";
            this.monitorSlaveAddress.Name = "monitorSlaveAddress";
            this.monitorSlaveAddress.ReadOnly = true;
            this.monitorSlaveAddress.Size = new System.Drawing.Size(48, 26);
            this.monitorSlaveAddress.TabIndex = 10;
            // 
            // loadInfoB
            // 
            this.loadInfoB.Location = new System.Drawing.Point(318, 70);
            this.loadInfoB.Margin = new System.Windows.Forms.Padding(0);
            this.loadInfoB.MonitorNamePrefix = "Converter.OutputB.";
            this.loadInfoB.Name = "loadInfoB";
            this.loadInfoB.Size = new System.Drawing.Size(72, 62);
            this.loadInfoB.TabIndex = 6;
            // 
            // loadInfoA
            // 
            this.loadInfoA.Location = new System.Drawing.Point(318, 0);
            this.loadInfoA.Margin = new System.Windows.Forms.Padding(0);
            this.loadInfoA.MonitorNamePrefix = "Converter.OutputA.";
            this.loadInfoA.Name = "loadInfoA";
            this.loadInfoA.Size = new System.Drawing.Size(72, 62);
            this.loadInfoA.TabIndex = 5;
            // 
            // monitorOutputLineB
            // 
            this.monitorOutputLineB.DefaultIndexIfValueIsNone = 0;
            this.monitorOutputLineB.HiddenIfValueIsNone = true;
            this.monitorOutputLineB.Image = ((System.Drawing.Image)(resources.GetObject("monitorOutputLineB.Image")));
            this.monitorOutputLineB.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorOutputLineB.Images"))));
            this.monitorOutputLineB.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorOutputLineB.Images1"))));
            this.monitorOutputLineB.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorOutputLineB.Images2"))));
            this.monitorOutputLineB.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorOutputLineB.Images3"))));
            this.monitorOutputLineB.Location = new System.Drawing.Point(263, 99);
            this.monitorOutputLineB.MonitorItemName = "Index";
            this.monitorOutputLineB.Name = "monitorOutputLineB";
            this.monitorOutputLineB.Size = new System.Drawing.Size(29, 3);
            this.monitorOutputLineB.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.monitorOutputLineB.TabIndex = 13;
            this.monitorOutputLineB.TabStop = false;
            // 
            // monitorConverterBox
            // 
            this.monitorConverterBox.DefaultIndexIfValueIsNone = 4;
            this.monitorConverterBox.HiddenIfValueIsNone = false;
            this.monitorConverterBox.Image = ((System.Drawing.Image)(resources.GetObject("monitorConverterBox.Image")));
            this.monitorConverterBox.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorConverterBox.Images"))));
            this.monitorConverterBox.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorConverterBox.Images1"))));
            this.monitorConverterBox.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorConverterBox.Images2"))));
            this.monitorConverterBox.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorConverterBox.Images3"))));
            this.monitorConverterBox.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorConverterBox.Images4"))));
            this.monitorConverterBox.Location = new System.Drawing.Point(103, 5);
            this.monitorConverterBox.MonitorItemName = "Index";
            this.monitorConverterBox.Name = "monitorConverterBox";
            this.monitorConverterBox.Size = new System.Drawing.Size(160, 120);
            this.monitorConverterBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.monitorConverterBox.TabIndex = 11;
            this.monitorConverterBox.TabStop = false;
            this.monitorConverterBox.Click += new System.EventHandler(this.rectangleConverter_Click);
            // 
            // arrowInput
            // 
            this.arrowInput.Image = ((System.Drawing.Image)(resources.GetObject("arrowInput.Image")));
            this.arrowInput.Location = new System.Drawing.Point(6, 60);
            this.arrowInput.Name = "arrowInput";
            this.arrowInput.Size = new System.Drawing.Size(100, 10);
            this.arrowInput.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.arrowInput.TabIndex = 9;
            this.arrowInput.TabStop = false;
            // 
            // monitorOutputB
            // 
            this.monitorOutputB.BackColor = System.Drawing.Color.Transparent;
            this.monitorOutputB.DefaultIndexIfValueIsNone = 0;
            this.monitorOutputB.HiddenIfValueIsNone = true;
            this.monitorOutputB.Image = ((System.Drawing.Image)(resources.GetObject("monitorOutputB.Image")));
            this.monitorOutputB.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorOutputB.Images"))));
            this.monitorOutputB.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorOutputB.Images1"))));
            this.monitorOutputB.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorOutputB.Images2"))));
            this.monitorOutputB.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorOutputB.Images3"))));
            this.monitorOutputB.InitialImage = ((System.Drawing.Image)(resources.GetObject("monitorOutputB.InitialImage")));
            this.monitorOutputB.Location = new System.Drawing.Point(263, 95);
            this.monitorOutputB.MonitorItemName = "Index";
            this.monitorOutputB.Name = "monitorOutputB";
            this.monitorOutputB.Size = new System.Drawing.Size(59, 10);
            this.monitorOutputB.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.monitorOutputB.TabIndex = 4;
            this.monitorOutputB.TabStop = false;
            // 
            // monitorOutputA
            // 
            this.monitorOutputA.BackColor = System.Drawing.Color.Transparent;
            this.monitorOutputA.DefaultIndexIfValueIsNone = 0;
            this.monitorOutputA.HiddenIfValueIsNone = true;
            this.monitorOutputA.Image = ((System.Drawing.Image)(resources.GetObject("monitorOutputA.Image")));
            this.monitorOutputA.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorOutputA.Images"))));
            this.monitorOutputA.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorOutputA.Images1"))));
            this.monitorOutputA.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorOutputA.Images2"))));
            this.monitorOutputA.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorOutputA.Images3"))));
            this.monitorOutputA.InitialImage = ((System.Drawing.Image)(resources.GetObject("monitorOutputA.InitialImage")));
            this.monitorOutputA.Location = new System.Drawing.Point(263, 25);
            this.monitorOutputA.Margin = new System.Windows.Forms.Padding(0);
            this.monitorOutputA.MonitorItemName = "Index";
            this.monitorOutputA.Name = "monitorOutputA";
            this.monitorOutputA.Size = new System.Drawing.Size(59, 10);
            this.monitorOutputA.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.monitorOutputA.TabIndex = 1;
            this.monitorOutputA.TabStop = false;
            // 
            // monitorOutputLineB2A
            // 
            this.monitorOutputLineB2A.DefaultIndexIfValueIsNone = 0;
            this.monitorOutputLineB2A.HiddenIfValueIsNone = true;
            this.monitorOutputLineB2A.Image = ((System.Drawing.Image)(resources.GetObject("monitorOutputLineB2A.Image")));
            this.monitorOutputLineB2A.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorOutputLineB2A.Images"))));
            this.monitorOutputLineB2A.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorOutputLineB2A.Images1"))));
            this.monitorOutputLineB2A.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorOutputLineB2A.Images2"))));
            this.monitorOutputLineB2A.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorOutputLineB2A.Images3"))));
            this.monitorOutputLineB2A.Location = new System.Drawing.Point(291, 30);
            this.monitorOutputLineB2A.MonitorItemName = "Index";
            this.monitorOutputLineB2A.Name = "monitorOutputLineB2A";
            this.monitorOutputLineB2A.Size = new System.Drawing.Size(3, 70);
            this.monitorOutputLineB2A.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.monitorOutputLineB2A.TabIndex = 12;
            this.monitorOutputLineB2A.TabStop = false;
            // 
            // monitorOutputLineA
            // 
            this.monitorOutputLineA.DefaultIndexIfValueIsNone = 0;
            this.monitorOutputLineA.HiddenIfValueIsNone = true;
            this.monitorOutputLineA.Image = ((System.Drawing.Image)(resources.GetObject("monitorOutputLineA.Image")));
            this.monitorOutputLineA.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorOutputLineA.Images"))));
            this.monitorOutputLineA.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorOutputLineA.Images1"))));
            this.monitorOutputLineA.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorOutputLineA.Images2"))));
            this.monitorOutputLineA.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorOutputLineA.Images3"))));
            this.monitorOutputLineA.Location = new System.Drawing.Point(263, 28);
            this.monitorOutputLineA.MonitorItemName = "Index";
            this.monitorOutputLineA.Name = "monitorOutputLineA";
            this.monitorOutputLineA.Size = new System.Drawing.Size(29, 3);
            this.monitorOutputLineA.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.monitorOutputLineA.TabIndex = 14;
            this.monitorOutputLineA.TabStop = false;
            this.monitorOutputLineA.Visible = false;
            // 
            // DCDCConverterControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.monitorOutputLineA);
            this.Controls.Add(this.monitorOutputLineB);
            this.Controls.Add(this.monitorOutputLineB2A);
            this.Controls.Add(this.monitorSlaveAddress);
            this.Controls.Add(this.labelOutputB);
            this.Controls.Add(this.labelOutputA);
            this.Controls.Add(this.monitorConverterBox);
            this.Controls.Add(this.arrowInput);
            this.Controls.Add(this.monitorOutputB);
            this.Controls.Add(this.monitorOutputA);
            this.Controls.Add(this.loadInfoA);
            this.Controls.Add(this.loadInfoB);
            this.Name = "DCDCConverterControl";
            this.Size = new System.Drawing.Size(400, 130);
            ((System.ComponentModel.ISupportInitialize)(this.monitorOutputLineB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorConverterBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.arrowInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorOutputB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorOutputA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorOutputLineB2A)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorOutputLineA)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Melmetix.MonitorControlLibrary.MonitorImageControl monitorOutputA;
        private System.Windows.Forms.ImageList imageListStatus;
        private Melmetix.MonitorControlLibrary.MonitorImageControl monitorOutputB;
        private LoadInfoControl loadInfoA;
        private LoadInfoControl loadInfoB;
        private System.Windows.Forms.Label labelOutputA;
        private System.Windows.Forms.Label labelOutputB;
        private System.Windows.Forms.PictureBox arrowInput;
        private Melmetix.MonitorControlLibrary.MonitorValueControl monitorSlaveAddress;
        private Melmetix.MonitorControlLibrary.MonitorImageControl monitorConverterBox;
        private Melmetix.MonitorControlLibrary.MonitorImageControl monitorOutputLineB;
        private Melmetix.MonitorControlLibrary.MonitorImageControl monitorOutputLineB2A;
        private Melmetix.MonitorControlLibrary.MonitorImageControl monitorOutputLineA;
    }
}
