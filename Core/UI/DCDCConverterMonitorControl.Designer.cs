namespace Melmetix.Core.UI
{
    partial class DCDCConverterMonitorControl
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
            this.labelDelayUnitA = new System.Windows.Forms.Label();
            this.textDelayA = new System.Windows.Forms.TextBox();
            this.labelDelayUnitB = new System.Windows.Forms.Label();
            this.textDelayB = new System.Windows.Forms.TextBox();
            this.arrowInputA = new System.Windows.Forms.PictureBox();
            this.arrowInputB = new System.Windows.Forms.PictureBox();
            this.checkEnableA = new System.Windows.Forms.CheckBox();
            this.checkEnableB = new System.Windows.Forms.CheckBox();
            this.converterControl = new Melmetix.Core.UI.DCDCConverterControl();
            ((System.ComponentModel.ISupportInitialize)(this.arrowInputA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.arrowInputB)).BeginInit();
            this.SuspendLayout();
            // 
            // labelDelayUnitA
            // 
            this.labelDelayUnitA.AutoSize = true;
            this.labelDelayUnitA.Location = new System.Drawing.Point(82, 13);
            this.labelDelayUnitA.Name = "labelDelayUnitA";
            this.labelDelayUnitA.Size = new System.Drawing.Size(26, 17);
            this.labelDelayUnitA.TabIndex = 4;
            this.labelDelayUnitA.Text = "ms";
            // 
            // textDelayA
            // 
            this.textDelayA.Enabled = false;
            this.textDelayA.Location = new System.Drawing.Point(47, 13);
            this.textDelayA.MaxLength = 4;
            this.textDelayA.Name = "textDelayA";
            this.textDelayA.Size = new System.Drawing.Size(36, 22);
            this.textDelayA.TabIndex = 5;
            this.textDelayA.Text = "0";
            this.textDelayA.TextChanged += new System.EventHandler(this.textDelayA_TextChanged);
            // 
            // labelDelayUnitB
            // 
            this.labelDelayUnitB.AutoSize = true;
            this.labelDelayUnitB.Location = new System.Drawing.Point(82, 105);
            this.labelDelayUnitB.Name = "labelDelayUnitB";
            this.labelDelayUnitB.Size = new System.Drawing.Size(26, 17);
            this.labelDelayUnitB.TabIndex = 6;
            this.labelDelayUnitB.Text = "ms";
            // 
            // textDelayB
            // 
            this.textDelayB.Enabled = false;
            this.textDelayB.Location = new System.Drawing.Point(47, 105);
            this.textDelayB.MaxLength = 4;
            this.textDelayB.Name = "textDelayB";
            this.textDelayB.Size = new System.Drawing.Size(36, 22);
            this.textDelayB.TabIndex = 7;
            this.textDelayB.Text = "0";
            this.textDelayB.TextChanged += new System.EventHandler(this.textDelayB_TextChanged);
            // 
            // arrowInputA
            // 
            this.arrowInputA.Image = global::Melmetix.Core.UI.Properties.Resources.thin_red_arrow;
            this.arrowInputA.Location = new System.Drawing.Point(25, 35);
            this.arrowInputA.Name = "arrowInputA";
            this.arrowInputA.Size = new System.Drawing.Size(83, 10);
            this.arrowInputA.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.arrowInputA.TabIndex = 11;
            this.arrowInputA.TabStop = false;
            // 
            // arrowInputB
            // 
            this.arrowInputB.Image = global::Melmetix.Core.UI.Properties.Resources.thin_red_arrow;
            this.arrowInputB.Location = new System.Drawing.Point(25, 95);
            this.arrowInputB.Name = "arrowInputB";
            this.arrowInputB.Size = new System.Drawing.Size(83, 10);
            this.arrowInputB.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.arrowInputB.TabIndex = 12;
            this.arrowInputB.TabStop = false;
            // 
            // checkEnableA
            // 
            this.checkEnableA.AutoSize = true;
            this.checkEnableA.Checked = true;
            this.checkEnableA.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkEnableA.Location = new System.Drawing.Point(27, 15);
            this.checkEnableA.Name = "checkEnableA";
            this.checkEnableA.Size = new System.Drawing.Size(18, 17);
            this.checkEnableA.TabIndex = 13;
            this.checkEnableA.UseVisualStyleBackColor = true;
            // 
            // checkEnableB
            // 
            this.checkEnableB.AutoSize = true;
            this.checkEnableB.Checked = true;
            this.checkEnableB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkEnableB.Location = new System.Drawing.Point(27, 107);
            this.checkEnableB.Name = "checkEnableB";
            this.checkEnableB.Size = new System.Drawing.Size(18, 17);
            this.checkEnableB.TabIndex = 14;
            this.checkEnableB.UseVisualStyleBackColor = true;
            // 
            // converterControl
            // 
            this.converterControl.Location = new System.Drawing.Point(5, 5);
            this.converterControl.MonitorItemName = "";
            this.converterControl.MonitorNamePrefix = "";
            this.converterControl.Name = "converterControl";
            this.converterControl.Size = new System.Drawing.Size(400, 130);
            this.converterControl.TabIndex = 10;
            // 
            // DCDCConverterMonitorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkEnableB);
            this.Controls.Add(this.checkEnableA);
            this.Controls.Add(this.arrowInputB);
            this.Controls.Add(this.arrowInputA);
            this.Controls.Add(this.labelDelayUnitB);
            this.Controls.Add(this.textDelayB);
            this.Controls.Add(this.labelDelayUnitA);
            this.Controls.Add(this.textDelayA);
            this.Controls.Add(this.converterControl);
            this.Name = "DCDCConverterMonitorControl";
            this.Size = new System.Drawing.Size(400, 140);
            ((System.ComponentModel.ISupportInitialize)(this.arrowInputA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.arrowInputB)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label labelDelayUnitA;
        private System.Windows.Forms.TextBox textDelayA;
        private System.Windows.Forms.Label labelDelayUnitB;
        private System.Windows.Forms.TextBox textDelayB;
        private DCDCConverterControl converterControl;
        private System.Windows.Forms.PictureBox arrowInputA;
        private System.Windows.Forms.PictureBox arrowInputB;
        private System.Windows.Forms.CheckBox checkEnableA;
        private System.Windows.Forms.CheckBox checkEnableB;
    }
}
