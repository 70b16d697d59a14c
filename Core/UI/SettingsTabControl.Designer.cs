namespace Melmetix.Core.UI
{
    partial class SettingsTabControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsTabControl));
            this.converterSettings = new ConverterSettingsControl();
            this.simplePowerArchitecture = new SimplePowerArchitectureControl();
            this.buttonConfigureArchitecture = new Melmetix.MonitorControlLibrary.MonitorImageControl();
            this.pictureLanmeroLogo = new System.Windows.Forms.PictureBox();
            this.pictureLogo = new System.Windows.Forms.PictureBox();
            this.labelArchitecture = new System.Windows.Forms.Label();
            this.labelSettings = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.buttonConfigureArchitecture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureLanmeroLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // converterSettings
            // 
            this.converterSettings.Location = new System.Drawing.Point(395, 30);
            this.converterSettings.MonitorItemName = "ExpandedConverter";
            this.converterSettings.Name = "converterSettings";
            this.converterSettings.Size = new System.Drawing.Size(640, 700);
            this.converterSettings.TabIndex = 0;
            // 
            // simplePowerArchitecture
            // 
            this.simplePowerArchitecture.Location = new System.Drawing.Point(0, 10);
            this.simplePowerArchitecture.MonitorItemName = "Name";
            this.simplePowerArchitecture.Name = "simplePowerArchitecture";
            this.simplePowerArchitecture.Size = new System.Drawing.Size(390, 605);
            this.simplePowerArchitecture.TabIndex = 1;
            // 
            // buttonConfigureArchitecture
            // 
            this.buttonConfigureArchitecture.BackColor = System.Drawing.SystemColors.Control;
            this.buttonConfigureArchitecture.DefaultIndexIfValueIsNone = 0;
            this.buttonConfigureArchitecture.HiddenIfValueIsNone = true;
            this.buttonConfigureArchitecture.Image = global::Melmetix.Core.UI.Properties.Resources.architecture_settings_disabled;
            this.buttonConfigureArchitecture.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("buttonConfigureArchitecture.Images"))));
            this.buttonConfigureArchitecture.Images.Add(((Melmetix.MonitorControlLibrary.MonitorStateImage)(resources.GetObject("buttonConfigureArchitecture.Images1"))));
            this.buttonConfigureArchitecture.Location = new System.Drawing.Point(22, 15);
            this.buttonConfigureArchitecture.MonitorItemName = "";
            this.buttonConfigureArchitecture.Name = "buttonConfigureArchitecture";
            this.buttonConfigureArchitecture.Size = new System.Drawing.Size(40, 40);
            this.buttonConfigureArchitecture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.buttonConfigureArchitecture.TabIndex = 5;
            this.buttonConfigureArchitecture.TabStop = false;
            this.buttonConfigureArchitecture.Click += new System.EventHandler(this.buttonConfigureArchitecture_Click);
            // 
            // pictureLanmeroLogo
            // 
            this.pictureLanmeroLogo.Image = global::Melmetix.Core.UI.Properties.Resources.lanmero_logo;
            this.pictureLanmeroLogo.Location = new System.Drawing.Point(92, 636);
            this.pictureLanmeroLogo.Name = "pictureLanmeroLogo";
            this.pictureLanmeroLogo.Size = new System.Drawing.Size(214, 40);
            this.pictureLanmeroLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureLanmeroLogo.TabIndex = 4;
            this.pictureLanmeroLogo.TabStop = false;
            // 
            // pictureLogo
            // 
            this.pictureLogo.Image = global::Melmetix.Core.UI.Properties.Resources.new_logo;
            this.pictureLogo.InitialImage = global::Melmetix.Core.UI.Properties.Resources.new_logo;
            this.pictureLogo.Location = new System.Drawing.Point(138, 682);
            this.pictureLogo.Name = "pictureLogo";
            this.pictureLogo.Size = new System.Drawing.Size(122, 48);
            this.pictureLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureLogo.TabIndex = 3;
            this.pictureLogo.TabStop = false;
            // 
            // labelArchitecture
            // 
            this.labelArchitecture.AutoSize = true;
            this.labelArchitecture.Location = new System.Drawing.Point(62, 19);
            this.labelArchitecture.Name = "labelArchitecture";
            this.labelArchitecture.Size = new System.Drawing.Size(84, 17);
            this.labelArchitecture.TabIndex = 6;
            this.labelArchitecture.Text = "Architecture";
            // 
            // labelSettings
            // 
            this.labelSettings.AutoSize = true;
            this.labelSettings.Location = new System.Drawing.Point(62, 34);
            this.labelSettings.Name = "labelSettings";
            this.labelSettings.Size = new System.Drawing.Size(59, 17);
            this.labelSettings.TabIndex = 7;
            this.labelSettings.Text = "Settings";
            // 
            // SettingsTabControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonConfigureArchitecture);
            this.Controls.Add(this.labelSettings);
            this.Controls.Add(this.labelArchitecture);
            this.Controls.Add(this.pictureLanmeroLogo);
            this.Controls.Add(this.pictureLogo);
            this.Controls.Add(this.simplePowerArchitecture);
            this.Controls.Add(this.converterSettings);
            this.Name = "SettingsTabControl";
            this.Size = new System.Drawing.Size(1040, 756);
            ((System.ComponentModel.ISupportInitialize)(this.buttonConfigureArchitecture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureLanmeroLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private ConverterSettingsControl converterSettings;
        private SimplePowerArchitectureControl simplePowerArchitecture;
        private System.Windows.Forms.PictureBox pictureLogo;
        private System.Windows.Forms.PictureBox pictureLanmeroLogo;
        private Melmetix.MonitorControlLibrary.MonitorImageControl buttonConfigureArchitecture;
        private System.Windows.Forms.Label labelArchitecture;
        private System.Windows.Forms.Label labelSettings;
    }
}
