/*
 * A dialog that collects export options: a target file path, an optional converter address and an
 * optional error type. Both combo boxes start with an "All" entry from the designer, and the
 * getters map index 0 to None. The caller sets Model before showing the dialog so the converter
 * list is filled, then reads the selections after OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Melmetix.Core.Entity;
using Melmetix.Core.Model;
using Melmetix.Util;

namespace Melmetix.Core.UI{
	public class FormExportSettings : Form{
		private List<ErrorType> errorTypeFilters;

		private PowerConversionModel model = new PowerConversionModel();

		public FormExportSettings(){
			InitializeComponent();
			InitializeErrorTypes();
		}

		void InitializeErrorTypes(){
			// The order of this list fixes the combo order after "All". SelectedErrorType relies
			// on that order, so reordering changes which type each index maps to.
			this.errorTypeFilters = createErrorTypeFilter();
			foreach (ErrorType type in errorTypeFilters){
				this.comboType.Items.Add(type.Signature);
			}
			this.comboType.SelectedIndex = 0;
		}

		List<ErrorType> createErrorTypeFilter(){
			return new List<ErrorType>{ErrorType.QUERY
				                             , ErrorType.COMMAND
				                             , ErrorType.TOO_MANY_RETRIES
				                             , ErrorType.CONVERTER_OFFLINE
				                             , ErrorType.FAULT};
		}

		public PowerConversionModel Model{
			set{
				model = value;
				InitializeConverters(value);
			}
		}

		void InitializeConverters(PowerConversionModel model){
			// Each converter slot up to the architecture maximum is checked, and slots without an
			// address give an empty string and are skipped.
			for (int i = 0; i < PowerArchitecture.MAX_DCDC_CONVERTERS; ++i){
				DCDCConverterModel converter = model.ConverterAtIndex(i);
				string address = slaveAddress2String(converter.Converter.SlaveAddress);
				if (!address.Equals("")) 
					comboConverter.Items.Add(address);
			}

			// Index 0 is the designer's "All" entry.
			comboConverter.SelectedIndex = 0;
		}

		string slaveAddress2String(Option<byte> slaveAddress){
			const string ADDRESS_FORMAT = "0x{0:X2}";
			if (slaveAddress.isEmpty()) return "";
			// Formats the address as two uppercase hex digits with a 0x prefix, so 26 becomes
			// "0x1A". Filtering matches this text against ErrorItem.Source.
			return String.Format(ADDRESS_FORMAT, slaveAddress.get());
		}

		public Option<string> SelectedSlaveAddress(){
			if (comboConverter.SelectedIndex == 0) return Option<string>.None();
			return Option<string>.Some(comboConverter.Text);
		}

		public string SelectedFilePath(){
			return textExportFile.Text;
		}

		public Option<ErrorType> SelectedErrorType(){
			if (comboType.SelectedIndex == 0) return Option<ErrorType>.None();
			// One is subtracted to skip "All", so index 3 gives errorTypeFilters[2],
			// TOO_MANY_RETRIES.
			return Option<ErrorType>.Some(errorTypeFilters[comboType.SelectedIndex - 1]);
		}

		void buttonBrowser_Click(object sender, EventArgs e){
			textExportFile.Text = AskUserForFile();
		}

		string AskUserForFile(){
			using (SaveFileDialog dialog = new SaveFileDialog()){
				dialog.Filter = "CSV Files (.txt; *.csv)|*.txt;*.csv|All Files (*.*)|*.*";
				dialog.FilterIndex = 1;
				// On cancel the current text is returned, so the field keeps its previous path.
				return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : textExportFile.Text;
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing){
			if (disposing && (components != null)){
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		void InitializeComponent(){
			this.labelExportTo = new System.Windows.Forms.Label();
			this.textExportFile = new System.Windows.Forms.TextBox();
			this.buttonBrowser = new System.Windows.Forms.Button();
			this.labelConverter = new System.Windows.Forms.Label();
			this.comboConverter = new System.Windows.Forms.ComboBox();
			this.labelType = new System.Windows.Forms.Label();
			this.comboType = new System.Windows.Forms.ComboBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelExportTo
			// 
			this.labelExportTo.AutoSize = true;
			this.labelExportTo.Location = new System.Drawing.Point(12, 9);
			this.labelExportTo.Name = "labelExportTo";
			this.labelExportTo.Size = new System.Drawing.Size(68, 17);
			this.labelExportTo.TabIndex = 0;
			this.labelExportTo.Text = "Export to:";
			// 
			// textExportFile
			// 
			this.textExportFile.Location = new System.Drawing.Point(91, 6);
			this.textExportFile.Name = "textExportFile";
			this.textExportFile.Size = new System.Drawing.Size(121, 22);
			this.textExportFile.TabIndex = 1;
			// 
			// buttonBrowser
			// 
			this.buttonBrowser.Location = new System.Drawing.Point(218, 6);
			this.buttonBrowser.Name = "buttonBrowser";
			this.buttonBrowser.Size = new System.Drawing.Size(24, 23);
			this.buttonBrowser.TabIndex = 2;
			this.buttonBrowser.Text = "...";
			this.buttonBrowser.UseVisualStyleBackColor = true;
			this.buttonBrowser.Click += new System.EventHandler(this.buttonBrowser_Click);
			// 
			// labelConverter
			// 
			this.labelConverter.AutoSize = true;
			this.labelConverter.Location = new System.Drawing.Point(15, 53);
			this.labelConverter.Name = "labelConverter";
			this.labelConverter.Size = new System.Drawing.Size(74, 17);
			this.labelConverter.TabIndex = 3;
			this.labelConverter.Text = "Converter:";
			// 
			// comboConverter
			// 
			this.comboConverter.FormattingEnabled = true;
			this.comboConverter.Items.AddRange(new object[] {
									"All"});
			this.comboConverter.Location = new System.Drawing.Point(91, 51);
			this.comboConverter.Name = "comboConverter";
			this.comboConverter.Size = new System.Drawing.Size(121, 24);
			this.comboConverter.TabIndex = 3;
			// 
			// labelType
			// 
			this.labelType.AutoSize = true;
			this.labelType.Location = new System.Drawing.Point(15, 97);
			this.labelType.Name = "labelType";
			this.labelType.Size = new System.Drawing.Size(44, 17);
			this.labelType.TabIndex = 5;
			this.labelType.Text = "Type:";
			// 
			// comboType
			// 
			this.comboType.FormattingEnabled = true;
			this.comboType.Items.AddRange(new object[] {
									"All"});
			this.comboType.Location = new System.Drawing.Point(91, 98);
			this.comboType.Name = "comboType";
			this.comboType.Size = new System.Drawing.Size(121, 24);
			this.comboType.TabIndex = 4;
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(30, 158);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 5;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(151, 158);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 6;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// FormExportSettings
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(258, 197);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.comboType);
			this.Controls.Add(this.labelType);
			this.Controls.Add(this.comboConverter);
			this.Controls.Add(this.labelConverter);
			this.Controls.Add(this.buttonBrowser);
			this.Controls.Add(this.textExportFile);
			this.Controls.Add(this.labelExportTo);
			this.Name = "FormExportSettings";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Export Settings";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label labelExportTo;
		private System.Windows.Forms.TextBox textExportFile;
		private System.Windows.Forms.Button buttonBrowser;
		private System.Windows.Forms.Label labelConverter;
		private System.Windows.Forms.ComboBox comboConverter;
		private System.Windows.Forms.Label labelType;
		private System.Windows.Forms.ComboBox comboType;
		#endregion
	}
}
