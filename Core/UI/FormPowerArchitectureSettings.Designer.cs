namespace Melmetix.Core.UI
{
    partial class FormPowerArchitectureSettings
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPowerArchitectureSettings));
            this.buttonCreateRail = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.pictureTable = new System.Windows.Forms.PictureBox();
            this.checkConverter0 = new System.Windows.Forms.CheckBox();
            this.checkConverter1 = new System.Windows.Forms.CheckBox();
            this.checkConverter2 = new System.Windows.Forms.CheckBox();
            this.checkConverter3 = new System.Windows.Forms.CheckBox();
            this.labelAddress0 = new System.Windows.Forms.Label();
            this.labelAddress1 = new System.Windows.Forms.Label();
            this.labelAddress2 = new System.Windows.Forms.Label();
            this.labelAddress3 = new System.Windows.Forms.Label();
            this.labelMaster0 = new System.Windows.Forms.Label();
            this.buttonChange0 = new System.Windows.Forms.Button();
            this.buttonChange1 = new System.Windows.Forms.Button();
            this.labelMaster1 = new System.Windows.Forms.Label();
            this.buttonChange2 = new System.Windows.Forms.Button();
            this.labelMaster2 = new System.Windows.Forms.Label();
            this.buttonChange3 = new System.Windows.Forms.Button();
            this.labelMaster3 = new System.Windows.Forms.Label();
            this.labelRail0 = new System.Windows.Forms.Label();
            this.labelRail1 = new System.Windows.Forms.Label();
            this.labelRail2 = new System.Windows.Forms.Label();
            this.labelRail3 = new System.Windows.Forms.Label();
            this.textRemark = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureTable)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonCreateRail
            // 
            this.buttonCreateRail.Location = new System.Drawing.Point(300, 12);
            this.buttonCreateRail.Name = "buttonCreateRail";
            this.buttonCreateRail.Size = new System.Drawing.Size(144, 24);
            this.buttonCreateRail.TabIndex = 0;
            this.buttonCreateRail.Text = "Create rail";
            this.buttonCreateRail.UseVisualStyleBackColor = true;
            this.buttonCreateRail.Click += new System.EventHandler(this.buttonCreateRail_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(275, 295);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(369, 295);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // pictureTable
            // 
            this.pictureTable.Image = ((System.Drawing.Image)(resources.GetObject("pictureTable.Image")));
            this.pictureTable.Location = new System.Drawing.Point(25, 42);
            this.pictureTable.Name = "pictureTable";
            this.pictureTable.Size = new System.Drawing.Size(429, 146);
            this.pictureTable.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureTable.TabIndex = 5;
            this.pictureTable.TabStop = false;
            // 
            // checkConverter0
            // 
            this.checkConverter0.AutoSize = true;
            this.checkConverter0.Location = new System.Drawing.Point(44, 81);
            this.checkConverter0.Name = "checkConverter0";
            this.checkConverter0.Size = new System.Drawing.Size(18, 17);
            this.checkConverter0.TabIndex = 6;
            this.checkConverter0.UseVisualStyleBackColor = true;
            this.checkConverter0.CheckedChanged += new System.EventHandler(this.checkConverter0_CheckedChanged);
            // 
            // checkConverter1
            // 
            this.checkConverter1.AutoSize = true;
            this.checkConverter1.Location = new System.Drawing.Point(44, 106);
            this.checkConverter1.Name = "checkConverter1";
            this.checkConverter1.Size = new System.Drawing.Size(18, 17);
            this.checkConverter1.TabIndex = 7;
            this.checkConverter1.UseVisualStyleBackColor = true;
            this.checkConverter1.CheckedChanged += new System.EventHandler(this.checkConverter1_CheckedChanged);
            // 
            // checkConverter2
            // 
            this.checkConverter2.AutoSize = true;
            this.checkConverter2.Location = new System.Drawing.Point(44, 131);
            this.checkConverter2.Name = "checkConverter2";
            this.checkConverter2.Size = new System.Drawing.Size(18, 17);
            this.checkConverter2.TabIndex = 8;
            this.checkConverter2.UseVisualStyleBackColor = true;
            this.checkConverter2.CheckedChanged += new System.EventHandler(this.checkConverter2_CheckedChanged);
            // 
            // checkConverter3
            // 
            this.checkConverter3.AutoSize = true;
            this.checkConverter3.Location = new System.Drawing.Point(44, 156);
            this.checkConverter3.Name = "checkConverter3";
            this.checkConverter3.Size = new System.Drawing.Size(18, 17);
            this.checkConverter3.TabIndex = 9;
            this.checkConverter3.UseVisualStyleBackColor = true;
            this.checkConverter3.CheckedChanged += new System.EventHandler(this.checkConverter3_CheckedChanged);
            // 
            // labelAddress0
            // 
            this.labelAddress0.Location = new System.Drawing.Point(82, 80);
            this.labelAddress0.Name = "labelAddress0";
            this.labelAddress0.Size = new System.Drawing.Size(100, 17);
            this.labelAddress0.TabIndex = 10;
            this.labelAddress0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelAddress1
            // 
            this.labelAddress1.Location = new System.Drawing.Point(82, 106);
            this.labelAddress1.Name = "labelAddress1";
            this.labelAddress1.Size = new System.Drawing.Size(100, 17);
            this.labelAddress1.TabIndex = 11;
            this.labelAddress1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelAddress2
            // 
            this.labelAddress2.Location = new System.Drawing.Point(82, 131);
            this.labelAddress2.Name = "labelAddress2";
            this.labelAddress2.Size = new System.Drawing.Size(100, 17);
            this.labelAddress2.TabIndex = 12;
            this.labelAddress2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelAddress3
            // 
            this.labelAddress3.Location = new System.Drawing.Point(82, 156);
            this.labelAddress3.Name = "labelAddress3";
            this.labelAddress3.Size = new System.Drawing.Size(100, 17);
            this.labelAddress3.TabIndex = 13;
            this.labelAddress3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelMaster0
            // 
            this.labelMaster0.Location = new System.Drawing.Point(203, 80);
            this.labelMaster0.Name = "labelMaster0";
            this.labelMaster0.Size = new System.Drawing.Size(41, 18);
            this.labelMaster0.TabIndex = 14;
            // 
            // buttonChange0
            // 
            this.buttonChange0.Location = new System.Drawing.Point(245, 78);
            this.buttonChange0.Name = "buttonChange0";
            this.buttonChange0.Size = new System.Drawing.Size(71, 23);
            this.buttonChange0.TabIndex = 15;
            this.buttonChange0.Text = "Change";
            this.buttonChange0.UseVisualStyleBackColor = true;
            this.buttonChange0.Visible = false;
            this.buttonChange0.Click += new System.EventHandler(this.buttonChange0_Click);
            // 
            // buttonChange1
            // 
            this.buttonChange1.Location = new System.Drawing.Point(245, 104);
            this.buttonChange1.Name = "buttonChange1";
            this.buttonChange1.Size = new System.Drawing.Size(71, 23);
            this.buttonChange1.TabIndex = 17;
            this.buttonChange1.Text = "Change";
            this.buttonChange1.UseVisualStyleBackColor = true;
            this.buttonChange1.Visible = false;
            this.buttonChange1.Click += new System.EventHandler(this.buttonChange1_Click);
            // 
            // labelMaster1
            // 
            this.labelMaster1.Location = new System.Drawing.Point(203, 106);
            this.labelMaster1.Name = "labelMaster1";
            this.labelMaster1.Size = new System.Drawing.Size(41, 18);
            this.labelMaster1.TabIndex = 16;
            // 
            // buttonChange2
            // 
            this.buttonChange2.Location = new System.Drawing.Point(245, 130);
            this.buttonChange2.Name = "buttonChange2";
            this.buttonChange2.Size = new System.Drawing.Size(71, 23);
            this.buttonChange2.TabIndex = 19;
            this.buttonChange2.Text = "Change";
            this.buttonChange2.UseVisualStyleBackColor = true;
            this.buttonChange2.Visible = false;
            this.buttonChange2.Click += new System.EventHandler(this.buttonChange2_Click);
            // 
            // labelMaster2
            // 
            this.labelMaster2.Location = new System.Drawing.Point(203, 130);
            this.labelMaster2.Name = "labelMaster2";
            this.labelMaster2.Size = new System.Drawing.Size(41, 18);
            this.labelMaster2.TabIndex = 18;
            // 
            // buttonChange3
            // 
            this.buttonChange3.Location = new System.Drawing.Point(245, 155);
            this.buttonChange3.Name = "buttonChange3";
            this.buttonChange3.Size = new System.Drawing.Size(71, 23);
            this.buttonChange3.TabIndex = 21;
            this.buttonChange3.Text = "Change";
            this.buttonChange3.UseVisualStyleBackColor = true;
            this.buttonChange3.Visible = false;
            this.buttonChange3.Click += new System.EventHandler(this.buttonChange3_Click);
            // 
            // labelMaster3
            // 
            this.labelMaster3.Location = new System.Drawing.Point(203, 155);
            this.labelMaster3.Name = "labelMaster3";
            this.labelMaster3.Size = new System.Drawing.Size(41, 18);
            this.labelMaster3.TabIndex = 20;
            // 
            // labelRail0
            // 
            this.labelRail0.Location = new System.Drawing.Point(332, 81);
            this.labelRail0.Name = "labelRail0";
            this.labelRail0.Size = new System.Drawing.Size(100, 17);
            this.labelRail0.TabIndex = 22;
            this.labelRail0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelRail1
            // 
            this.labelRail1.Location = new System.Drawing.Point(332, 105);
            this.labelRail1.Name = "labelRail1";
            this.labelRail1.Size = new System.Drawing.Size(100, 17);
            this.labelRail1.TabIndex = 23;
            this.labelRail1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelRail2
            // 
            this.labelRail2.Location = new System.Drawing.Point(332, 130);
            this.labelRail2.Name = "labelRail2";
            this.labelRail2.Size = new System.Drawing.Size(100, 17);
            this.labelRail2.TabIndex = 24;
            this.labelRail2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelRail3
            // 
            this.labelRail3.Location = new System.Drawing.Point(332, 155);
            this.labelRail3.Name = "labelRail3";
            this.labelRail3.Size = new System.Drawing.Size(100, 17);
            this.labelRail3.TabIndex = 25;
            this.labelRail3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textRemark
            // 
            this.textRemark.Location = new System.Drawing.Point(34, 195);
            this.textRemark.Multiline = true;
            this.textRemark.Name = "textRemark";
            this.textRemark.ReadOnly = true;
            this.textRemark.Size = new System.Drawing.Size(410, 94);
            this.textRemark.TabIndex = 26;
            // 
            // FormPowerArchitectureSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(480, 330);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.textRemark);
            this.Controls.Add(this.labelRail3);
            this.Controls.Add(this.labelRail2);
            this.Controls.Add(this.labelRail1);
            this.Controls.Add(this.labelRail0);
            this.Controls.Add(this.buttonChange3);
            this.Controls.Add(this.labelMaster3);
            this.Controls.Add(this.buttonChange2);
            this.Controls.Add(this.labelMaster2);
            this.Controls.Add(this.buttonChange1);
            this.Controls.Add(this.labelMaster1);
            this.Controls.Add(this.buttonChange0);
            this.Controls.Add(this.labelMaster0);
            this.Controls.Add(this.labelAddress3);
            this.Controls.Add(this.labelAddress2);
            this.Controls.Add(this.labelAddress1);
            this.Controls.Add(this.labelAddress0);
            this.Controls.Add(this.checkConverter3);
            this.Controls.Add(this.checkConverter2);
            this.Controls.Add(this.checkConverter1);
            this.Controls.Add(this.checkConverter0);
            this.Controls.Add(this.pictureTable);
            this.Controls.Add(this.buttonCreateRail);
            this.Name = "FormPowerArchitectureSettings";
            this.Text = "Power Architecture Settings";
            ((System.ComponentModel.ISupportInitialize)(this.pictureTable)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button buttonCreateRail;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.PictureBox pictureTable;
        private System.Windows.Forms.CheckBox checkConverter0;
        private System.Windows.Forms.CheckBox checkConverter1;
        private System.Windows.Forms.CheckBox checkConverter2;
        private System.Windows.Forms.CheckBox checkConverter3;
        private System.Windows.Forms.Label labelAddress0;
        private System.Windows.Forms.Label labelAddress1;
        private System.Windows.Forms.Label labelAddress2;
        private System.Windows.Forms.Label labelAddress3;
        private System.Windows.Forms.Label labelMaster0;
        private System.Windows.Forms.Button buttonChange0;
        private System.Windows.Forms.Button buttonChange1;
        private System.Windows.Forms.Label labelMaster1;
        private System.Windows.Forms.Button buttonChange2;
        private System.Windows.Forms.Label labelMaster2;
        private System.Windows.Forms.Button buttonChange3;
        private System.Windows.Forms.Label labelMaster3;
        private System.Windows.Forms.Label labelRail0;
        private System.Windows.Forms.Label labelRail1;
        private System.Windows.Forms.Label labelRail2;
        private System.Windows.Forms.Label labelRail3;
        private System.Windows.Forms.TextBox textRemark;
    }
}
