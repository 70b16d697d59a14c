namespace Melmetix.Core.UI
{
    partial class FaultStatusControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FaultStatusControl));
            this.monitorUVLO = new Melmetix.MonitorControlLibrary.MonitorImageControl();
            this.labelUVLO = new System.Windows.Forms.Label();
            this.labelOTP = new System.Windows.Forms.Label();
            this.monitorOTP = new Melmetix.MonitorControlLibrary.MonitorImageControl();
            this.labelOVPA = new System.Windows.Forms.Label();
            this.monitorOVPA = new Melmetix.MonitorControlLibrary.MonitorImageControl();
            this.labelOVPB = new System.Windows.Forms.Label();
            this.monitorOVPB = new Melmetix.MonitorControlLibrary.MonitorImageControl();
            this.labelOCPA = new System.Windows.Forms.Label();
            this.monitorOCPA = new Melmetix.MonitorControlLibrary.MonitorImageControl();
            this.labelOCPB = new System.Windows.Forms.Label();
            this.monitorOCPB = new Melmetix.MonitorControlLibrary.MonitorImageControl();
            this.labelOVLO = new System.Windows.Forms.Label();
            this.monitorOVLO = new Melmetix.MonitorControlLibrary.MonitorImageControl();
            ((System.ComponentModel.ISupportInitialize)(this.monitorUVLO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorOTP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorOVPA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorOVPB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorOCPA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorOCPB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorOVLO)).BeginInit();
            this.SuspendLayout();
            // 
            // monitorUVLO
            // 
            this.monitorUVLO.DefaultIndexIfValueIsNone = 3;
            this.monitorUVLO.HiddenIfValueIsNone = false;
            this.monitorUVLO.Image = global::Melmetix.Core.UI.Properties.Resources.na;
            this.monitorUVLO.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorUVLO.Images"))));
            this.monitorUVLO.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorUVLO.Images1"))));
            this.monitorUVLO.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorUVLO.Images2"))));
            this.monitorUVLO.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorUVLO.Images3"))));
            this.monitorUVLO.Location = new System.Drawing.Point(82, 3);
            this.monitorUVLO.MonitorItemName = "Converter.UVLO";
            this.monitorUVLO.Name = "monitorUVLO";
            this.monitorUVLO.Size = new System.Drawing.Size(20, 20);
            this.monitorUVLO.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.monitorUVLO.TabIndex = 0;
            this.monitorUVLO.TabStop = false;
            // 
            // labelUVLO
            // 
            this.labelUVLO.AutoSize = true;
            this.labelUVLO.Location = new System.Drawing.Point(5, 5);
            this.labelUVLO.Name = "labelUVLO";
            this.labelUVLO.Size = new System.Drawing.Size(66, 17);
            this.labelUVLO.TabIndex = 1;
            this.labelUVLO.Text = "I/P UVLO";
            // 
            // labelOTP
            // 
            this.labelOTP.AutoSize = true;
            this.labelOTP.Location = new System.Drawing.Point(174, 35);
            this.labelOTP.Name = "labelOTP";
            this.labelOTP.Size = new System.Drawing.Size(123, 17);
            this.labelOTP.TabIndex = 3;
            this.labelOTP.Text = "Temperature OTP";
            // 
            // monitorOTP
            // 
            this.monitorOTP.DefaultIndexIfValueIsNone = 3;
            this.monitorOTP.HiddenIfValueIsNone = false;
            this.monitorOTP.Image = global::Melmetix.Core.UI.Properties.Resources.na;
            this.monitorOTP.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorOTP.Images"))));
            this.monitorOTP.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorOTP.Images1"))));
            this.monitorOTP.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorOTP.Images2"))));
            this.monitorOTP.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorOTP.Images3"))));
            this.monitorOTP.Location = new System.Drawing.Point(225, 56);
            this.monitorOTP.MonitorItemName = "Converter.OTP";
            this.monitorOTP.Name = "monitorOTP";
            this.monitorOTP.Size = new System.Drawing.Size(20, 20);
            this.monitorOTP.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.monitorOTP.TabIndex = 2;
            this.monitorOTP.TabStop = false;
            // 
            // labelOVPA
            // 
            this.labelOVPA.AutoSize = true;
            this.labelOVPA.Location = new System.Drawing.Point(357, 5);
            this.labelOVPA.Name = "labelOVPA";
            this.labelOVPA.Size = new System.Drawing.Size(78, 17);
            this.labelOVPA.TabIndex = 5;
            this.labelOVPA.Text = "O/P A OVP";
            // 
            // monitorOVPA
            // 
            this.monitorOVPA.DefaultIndexIfValueIsNone = 3;
            this.monitorOVPA.HiddenIfValueIsNone = false;
            this.monitorOVPA.Image = global::Melmetix.Core.UI.Properties.Resources.na;
            this.monitorOVPA.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorOVPA.Images"))));
            this.monitorOVPA.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorOVPA.Images1"))));
            this.monitorOVPA.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorOVPA.Images2"))));
            this.monitorOVPA.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorOVPA.Images3"))));
            this.monitorOVPA.Location = new System.Drawing.Point(445, 3);
            this.monitorOVPA.MonitorItemName = "Converter.OVPA";
            this.monitorOVPA.Name = "monitorOVPA";
            this.monitorOVPA.Size = new System.Drawing.Size(20, 20);
            this.monitorOVPA.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.monitorOVPA.TabIndex = 4;
            this.monitorOVPA.TabStop = false;
            // 
            // labelOVPB
            // 
            this.labelOVPB.AutoSize = true;
            this.labelOVPB.Location = new System.Drawing.Point(357, 32);
            this.labelOVPB.Name = "labelOVPB";
            this.labelOVPB.Size = new System.Drawing.Size(78, 17);
            this.labelOVPB.TabIndex = 7;
            this.labelOVPB.Text = "O/P B OVP";
            // 
            // monitorOVPB
            // 
            this.monitorOVPB.DefaultIndexIfValueIsNone = 3;
            this.monitorOVPB.HiddenIfValueIsNone = false;
            this.monitorOVPB.Image = global::Melmetix.Core.UI.Properties.Resources.na;
            this.monitorOVPB.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorOVPB.Images"))));
            this.monitorOVPB.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorOVPB.Images1"))));
            this.monitorOVPB.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorOVPB.Images2"))));
            this.monitorOVPB.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorOVPB.Images3"))));
            this.monitorOVPB.Location = new System.Drawing.Point(445, 30);
            this.monitorOVPB.MonitorItemName = "Converter.OVPB";
            this.monitorOVPB.Name = "monitorOVPB";
            this.monitorOVPB.Size = new System.Drawing.Size(20, 20);
            this.monitorOVPB.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.monitorOVPB.TabIndex = 6;
            this.monitorOVPB.TabStop = false;
            // 
            // labelOCPA
            // 
            this.labelOCPA.AutoSize = true;
            this.labelOCPA.Location = new System.Drawing.Point(357, 72);
            this.labelOCPA.Name = "labelOCPA";
            this.labelOCPA.Size = new System.Drawing.Size(78, 17);
            this.labelOCPA.TabIndex = 9;
            this.labelOCPA.Text = "O/P A OCP";
            // 
            // monitorOCPA
            // 
            this.monitorOCPA.DefaultIndexIfValueIsNone = 3;
            this.monitorOCPA.HiddenIfValueIsNone = false;
            this.monitorOCPA.Image = global::Melmetix.Core.UI.Properties.Resources.na;
            this.monitorOCPA.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorOCPA.Images"))));
            this.monitorOCPA.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorOCPA.Images1"))));
            this.monitorOCPA.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorOCPA.Images2"))));
            this.monitorOCPA.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorOCPA.Images3"))));
            this.monitorOCPA.Location = new System.Drawing.Point(445, 70);
            this.monitorOCPA.MonitorItemName = "Converter.OCPA";
            this.monitorOCPA.Name = "monitorOCPA";
            this.monitorOCPA.Size = new System.Drawing.Size(20, 20);
            this.monitorOCPA.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.monitorOCPA.TabIndex = 8;
            this.monitorOCPA.TabStop = false;
            // 
            // labelOCPB
            // 
            this.labelOCPB.AutoSize = true;
            this.labelOCPB.Location = new System.Drawing.Point(357, 99);
            this.labelOCPB.Name = "labelOCPB";
            this.labelOCPB.Size = new System.Drawing.Size(78, 17);
            this.labelOCPB.TabIndex = 11;
            this.labelOCPB.Text = "O/P B OCP";
            // 
            // monitorOCPB
            // 
            this.monitorOCPB.DefaultIndexIfValueIsNone = 3;
            this.monitorOCPB.HiddenIfValueIsNone = false;
            this.monitorOCPB.Image = global::Melmetix.Core.UI.Properties.Resources.na;
            this.monitorOCPB.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorOCPB.Images"))));
            this.monitorOCPB.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorOCPB.Images1"))));
            this.monitorOCPB.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorOCPB.Images2"))));
            this.monitorOCPB.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorOCPB.Images3"))));
            this.monitorOCPB.Location = new System.Drawing.Point(445, 97);
            this.monitorOCPB.MonitorItemName = "Converter.OCPB";
            this.monitorOCPB.Name = "monitorOCPB";
            this.monitorOCPB.Size = new System.Drawing.Size(20, 20);
            this.monitorOCPB.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.monitorOCPB.TabIndex = 10;
            this.monitorOCPB.TabStop = false;
            // 
            // labelOVLO
            // 
            this.labelOVLO.AutoSize = true;
            this.labelOVLO.Location = new System.Drawing.Point(5, 72);
            this.labelOVLO.Name = "labelOVLO";
            this.labelOVLO.Size = new System.Drawing.Size(67, 17);
            this.labelOVLO.TabIndex = 13;
            this.labelOVLO.Text = "I/P OVLO";
            // 
            // monitorOVLO
            // 
            this.monitorOVLO.DefaultIndexIfValueIsNone = 3;
            this.monitorOVLO.HiddenIfValueIsNone = false;
            this.monitorOVLO.Image = global::Melmetix.Core.UI.Properties.Resources.na;
            this.monitorOVLO.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorOVLO.Images"))));
            this.monitorOVLO.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorOVLO.Images1"))));
            this.monitorOVLO.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorOVLO.Images2"))));
            this.monitorOVLO.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("monitorOVLO.Images3"))));
            this.monitorOVLO.Location = new System.Drawing.Point(82, 70);
            this.monitorOVLO.MonitorItemName = "Converter.OVLO";
            this.monitorOVLO.Name = "monitorOVLO";
            this.monitorOVLO.Size = new System.Drawing.Size(20, 20);
            this.monitorOVLO.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.monitorOVLO.TabIndex = 12;
            this.monitorOVLO.TabStop = false;
            // 
            // FaultStatusControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelOVLO);
            this.Controls.Add(this.monitorOVLO);
            this.Controls.Add(this.labelOCPB);
            this.Controls.Add(this.monitorOCPB);
            this.Controls.Add(this.labelOCPA);
            this.Controls.Add(this.monitorOCPA);
            this.Controls.Add(this.labelOVPB);
            this.Controls.Add(this.monitorOVPB);
            this.Controls.Add(this.labelOVPA);
            this.Controls.Add(this.monitorOVPA);
            this.Controls.Add(this.labelOTP);
            this.Controls.Add(this.monitorOTP);
            this.Controls.Add(this.labelUVLO);
            this.Controls.Add(this.monitorUVLO);
            this.Name = "FaultStatusControl";
            this.Size = new System.Drawing.Size(470, 122);
            ((System.ComponentModel.ISupportInitialize)(this.monitorUVLO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorOTP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorOVPA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorOVPB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorOCPA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorOCPB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorOVLO)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Melmetix.MonitorControlLibrary.MonitorImageControl monitorUVLO;
        private System.Windows.Forms.Label labelUVLO;
        private System.Windows.Forms.Label labelOTP;
        private Melmetix.MonitorControlLibrary.MonitorImageControl monitorOTP;
        private System.Windows.Forms.Label labelOVPA;
        private Melmetix.MonitorControlLibrary.MonitorImageControl monitorOVPA;
        private System.Windows.Forms.Label labelOVPB;
        private Melmetix.MonitorControlLibrary.MonitorImageControl monitorOVPB;
        private System.Windows.Forms.Label labelOCPA;
        private Melmetix.MonitorControlLibrary.MonitorImageControl monitorOCPA;
        private System.Windows.Forms.Label labelOCPB;
        private Melmetix.MonitorControlLibrary.MonitorImageControl monitorOCPB;
        private System.Windows.Forms.Label labelOVLO;
        private Melmetix.MonitorControlLibrary.MonitorImageControl monitorOVLO;
    }
}
