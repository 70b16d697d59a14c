namespace Melmetix.Core.UI {
	partial class FormConverterScan {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.labelWait = new System.Windows.Forms.Label();
			this.labelCurrent = new System.Windows.Forms.Label();
			this.progressScan = new System.Windows.Forms.ProgressBar();
			this.pictureIcon = new System.Windows.Forms.PictureBox();
			this.labelDetected = new System.Windows.Forms.Label();
			this.textDetected1 = new System.Windows.Forms.TextBox();
			this.textDetected2 = new System.Windows.Forms.TextBox();
			this.textDetected3 = new System.Windows.Forms.TextBox();
			this.textDetected4 = new System.Windows.Forms.TextBox();
			this.buttonExit = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.pictureIcon)).BeginInit();
			this.SuspendLayout();
			// 
			// labelWait
			// 
			this.labelWait.AutoSize = true;
			this.labelWait.Location = new System.Drawing.Point(45, 24);
			this.labelWait.Name = "labelWait";
			this.labelWait.Size = new System.Drawing.Size(276, 17);
			this.labelWait.TabIndex = 0;
			this.labelWait.Text = "Please wait while scanning is in progress...";
			// 
			// labelCurrent
			// 
			this.labelCurrent.AutoSize = true;
			this.labelCurrent.Location = new System.Drawing.Point(30, 184);
			this.labelCurrent.Name = "labelCurrent";
			this.labelCurrent.Size = new System.Drawing.Size(0, 17);
			this.labelCurrent.TabIndex = 1;
			// 
			// progressScan
			// 
			this.progressScan.Location = new System.Drawing.Point(20, 61);
			this.progressScan.Maximum = 133;
			this.progressScan.Name = "progressScan";
			this.progressScan.Size = new System.Drawing.Size(395, 23);
			this.progressScan.TabIndex = 2;
			// 
			// pictureIcon
			// 
			this.pictureIcon.Location = new System.Drawing.Point(20, 22);
			this.pictureIcon.Name = "pictureIcon";
			this.pictureIcon.Size = new System.Drawing.Size(21, 21);
			this.pictureIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureIcon.TabIndex = 3;
			this.pictureIcon.TabStop = false;
			// 
			// labelDetected
			// 
			this.labelDetected.AutoSize = true;
			this.labelDetected.Location = new System.Drawing.Point(20, 100);
			this.labelDetected.Name = "labelDetected";
			this.labelDetected.Size = new System.Drawing.Size(152, 17);
			this.labelDetected.TabIndex = 4;
			this.labelDetected.Text = "Detected Converter(s):";
			// 
			// textDetected1
			// 
			this.textDetected1.Location = new System.Drawing.Point(20, 120);
			this.textDetected1.Name = "textDetected1";
			this.textDetected1.ReadOnly = true;
			this.textDetected1.Size = new System.Drawing.Size(195, 22);
			this.textDetected1.TabIndex = 5;
			// 
			// textDetected2
			// 
			this.textDetected2.Location = new System.Drawing.Point(225, 120);
			this.textDetected2.Name = "textDetected2";
			this.textDetected2.ReadOnly = true;
			this.textDetected2.Size = new System.Drawing.Size(195, 22);
			this.textDetected2.TabIndex = 6;
			// 
			// textDetected3
			// 
			this.textDetected3.Location = new System.Drawing.Point(20, 148);
			this.textDetected3.Name = "textDetected3";
			this.textDetected3.ReadOnly = true;
			this.textDetected3.Size = new System.Drawing.Size(195, 22);
			this.textDetected3.TabIndex = 7;
			// 
			// textDetected4
			// 
			this.textDetected4.Location = new System.Drawing.Point(225, 148);
			this.textDetected4.Name = "textDetected4";
			this.textDetected4.ReadOnly = true;
			this.textDetected4.Size = new System.Drawing.Size(195, 22);
			this.textDetected4.TabIndex = 8;
			// 
			// buttonExit
			// 
			this.buttonExit.DialogResult = System.Windows.Forms.DialogResult.Abort;
			this.buttonExit.Location = new System.Drawing.Point(345, 184);
			this.buttonExit.Name = "buttonExit";
			this.buttonExit.Size = new System.Drawing.Size(80, 30);
			this.buttonExit.TabIndex = 9;
			this.buttonExit.Text = "Exit";
			this.buttonExit.UseVisualStyleBackColor = true;
			this.buttonExit.Visible = false;
			// 
			// FormConverterScan
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(437, 226);
			this.ControlBox = false;
			this.Controls.Add(this.buttonExit);
			this.Controls.Add(this.textDetected4);
			this.Controls.Add(this.textDetected3);
			this.Controls.Add(this.textDetected2);
			this.Controls.Add(this.textDetected1);
			this.Controls.Add(this.labelDetected);
			this.Controls.Add(this.pictureIcon);
			this.Controls.Add(this.progressScan);
			this.Controls.Add(this.labelCurrent);
			this.Controls.Add(this.labelWait);
			this.Name = "FormConverterScan";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Converter Scan";
			this.Load += new System.EventHandler(this.FormConverterScan_Load);
			((System.ComponentModel.ISupportInitialize)(this.pictureIcon)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label labelWait;
		private System.Windows.Forms.Label labelCurrent;
		private System.Windows.Forms.ProgressBar progressScan;
		private System.Windows.Forms.PictureBox pictureIcon;
		private System.Windows.Forms.Label labelDetected;
		private System.Windows.Forms.TextBox textDetected1;
		private System.Windows.Forms.TextBox textDetected2;
		private System.Windows.Forms.TextBox textDetected3;
		private System.Windows.Forms.TextBox textDetected4;
		private System.Windows.Forms.Button buttonExit;
	}
}
