/*
 * Shows a newest-first list of error records in a ListView and keeps a parallel List of ErrorItem
 * in the same order. Values arrive through update, which either adds an error item through
 * ErrorListUtil or stores the latest PowerConversionModel, then calls the after-update callback.
 * Clear All empties both lists together, and Pause toggles whether new items are kept. Export
 * opens FormExportSettings, filters the stored items and writes them to the chosen file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Melmetix.Core.Entity;
using Melmetix.Core.Model;
using DataAccess;

using Melmetix.MonitorControlLibrary;
using Melmetix.Util;
using log4net;

namespace Melmetix.Core.UI
{
	/// <summary>
	/// The ErrorListControl logs the power converter errors.  It can can display and update the errors 
	/// via receiving ErrorItem messages.  Also it works with exporting error data to files, filtering error 
	/// data, clearing ALL error data...
	/// </summary>
	public partial class ErrorListControl : UserControl, MonitorControlLibrary.MonitorItem{
        private static readonly ILog logger = LogManager.GetLogger(typeof(ErrorListControl));
		//================================== Constants ====================================
		private const int DEFAULT_CAPACITY = 100;

		//================================== Attributes ===================================
		private string monitorItemName = "Name";
		private int capacity;
		private bool isCollectingErrors = true;
		private bool hidePauseButton = true;

		private Action<MonitorItem, Object> onAfterUpdate;
		/// <summary>
		/// Kept in the same order and length as listErrors.Items. ErrorListUtil uses the ListView
		/// row count as an index into this list when trimming, so any change to one must also be
		/// made to the other.
		/// </summary>
		private List<ErrorItem> errors;
		
		/// <summary>
		/// Replaced by each PowerConversionModel received in update, and handed to the export
		/// dialog so it can build its converter list.
		/// </summary>
		private PowerConversionModel model = new PowerConversionModel();
		
		private ErrorListUtil util;

		#region Constructors and Init
		public ErrorListControl() : base(){
			InitializeComponent();
			this.errors = new List<ErrorItem>();
			this.DoubleBuffered = true;
			capacity = ErrorListControl.DEFAULT_CAPACITY;
			util = new ErrorListUtil();
			// An empty delegate lets update call onAfterUpdate without a null check before
			// SetOnAfterUpdate has been used.
			onAfterUpdate = delegate {};
		}
		#endregion
		// Property: Make MonitorItem Identifiable
		#region Properties
		
		// Used to identify the MonitorControl
		public string MonitorItemName{
			get {return monitorItemName;}
			set {monitorItemName = value;}
		}

		// Used to display the max number of errors in this Error List
		public int Capacity{
			get {return this.capacity;}
			set {this.capacity = value;}
		}

		public bool HidePauseButton{
			set {
				hidePauseButton = value;
				// The designer starts the button hidden, which matches the field's default of
				// true.
				buttonPause.Visible = !hidePauseButton;
			}
			get {return hidePauseButton;}
		}
		#endregion
		
		public void SetOnAfterUpdate(Action<MonitorItem, object> onAfterUpdate){
			this.onAfterUpdate = onAfterUpdate;
		}
		
		#region Update by Error Item and Power Conversion Model
		/// Receive one single ErrorItem to update the Error List
		public void update(Object value){
			// Values of any other type are ignored, but onAfterUpdate still runs with them.
			if (value is ErrorItem)
				updateByErrorItem(value as ErrorItem);
			else if (value is PowerConversionModel)
				updateByPowerConversionModel(value as PowerConversionModel);

			onAfterUpdate(this, value);
		}

		void updateByErrorItem(ErrorItem item){
			// The pause flag and capacity are passed by value on each call, so a change to Pause
			// or Capacity takes effect from the next item added. With capacity 100 and 100 rows,
			// the last row is dropped and the new one goes in at index 0, which leaves 100 rows.
			util.AddErrorItem(item, errors, listErrors, isCollectingErrors, capacity);
			
			if (listErrors.Items.Count > 0){
				// New items are inserted at index 0, so scrolling to that row keeps the newest
				// error in view.
				this.PerformSafely(delegate{
					listErrors.TopItem = listErrors.Items[0];
				});
			}
		}
		
		void updateByPowerConversionModel(PowerConversionModel model){
			this.model = model;
		}
		#endregion
		
		#region Event Handlers
		void buttonClearAll_Click(object sender, EventArgs e){
			//A simple popup window will confirm user's intention of clearing all
			const string message = "Are you sure to remove all records in the error list? This cannot be undone.";
			DialogResult result = MessageBox.Show(message, "Clear All Error Records", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

			if (result == System.Windows.Forms.DialogResult.Yes){
				// Both collections are cleared together so their indices stay aligned.
				this.PerformSafely(delegate{
                    this.listErrors.Items.Clear();
                    this.errors.Clear();
				});
			}
		}

        void buttonExport_Click(object sender, EventArgs e){
			FormExportSettings settings = new FormExportSettings();
			// The model must be set before ShowDialog, because its setter fills the converter
			// choices.
			settings.Model = this.model;
			DialogResult result = settings.ShowDialog();
			if (result == DialogResult.OK){
				Option<string> slaveAddress = settings.SelectedSlaveAddress();
				Option<ErrorType> selectedErrorType = settings.SelectedErrorType();
				List<ErrorItem> filtered = util.FilteredItems(this.errors, slaveAddress, selectedErrorType);
				export(settings.SelectedFilePath(), filtered);
			}
			settings.Dispose();
		}

		void export(string filePath, List<ErrorItem> filtered){
			try{
				// Any failure while building or writing the table, such as a bad path, is caught
				// and reported in a message box and is not rethrown.
				var data = DataTable.New.FromEnumerable(filtered);
				using (StreamWriter writer = new StreamWriter(filePath)){
					data.SaveToStream(writer);
				}
			}catch (Exception){
				MessageBox.Show("Failed to export file", "Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}


		private void buttonPause_Click(object sender, EventArgs e){
			// While paused, incoming error items are dropped rather than buffered, because
			// AddErrorItem returns before touching either list.
			isCollectingErrors = !isCollectingErrors;
			if (isCollectingErrors){
				buttonPause.Text = "Pause";
			}else{
				buttonPause.Text = "Resume";
			}
		}
		#endregion
		
		#region Windows Form Designer generated code
		void InitializeComponent(){
            this.buttonClearAll = new System.Windows.Forms.Button();
            this.buttonExport = new System.Windows.Forms.Button();
            this.listErrors = new System.Windows.Forms.ListView();
            this.columnTime = new System.Windows.Forms.ColumnHeader();
            this.columnSource = new System.Windows.Forms.ColumnHeader();
            this.columnType = new System.Windows.Forms.ColumnHeader();
            this.columnDetails = new System.Windows.Forms.ColumnHeader();
            this.buttonPause = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonClearAll
            // 
            this.buttonClearAll.Location = new System.Drawing.Point(5, 270);
            this.buttonClearAll.Name = "buttonClearAll";
            this.buttonClearAll.Size = new System.Drawing.Size(75, 23);
            this.buttonClearAll.TabIndex = 0;
            this.buttonClearAll.Text = "Clear All";
            this.buttonClearAll.UseVisualStyleBackColor = true;
            this.buttonClearAll.Click += new System.EventHandler(this.buttonClearAll_Click);
            // 
            // buttonExport
            // 
            this.buttonExport.Location = new System.Drawing.Point(110, 270);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new System.Drawing.Size(75, 23);
            this.buttonExport.TabIndex = 1;
            this.buttonExport.Text = "Export";
            this.buttonExport.UseVisualStyleBackColor = true;
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // listErrors
            // 
            this.listErrors.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnTime,
            this.columnSource,
            this.columnType,
            this.columnDetails});
            this.listErrors.GridLines = true;
            this.listErrors.Location = new System.Drawing.Point(5, 5);
            this.listErrors.MultiSelect = false;
            this.listErrors.Name = "listErrors";
            this.listErrors.Size = new System.Drawing.Size(570, 250);
            this.listErrors.TabIndex = 3;
            this.listErrors.UseCompatibleStateImageBehavior = false;
            this.listErrors.View = System.Windows.Forms.View.Details;
            // 
            // columnTime
            // 
            this.columnTime.Text = "Time";
            this.columnTime.Width = 95;
            // 
            // columnSource
            // 
            this.columnSource.Text = "Address";
            this.columnSource.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnSource.Width = 70;
            // 
            // columnType
            // 
            this.columnType.Text = "Error Type";
            this.columnType.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnType.Width = 120;
            // 
            // columnDetails
            // 
            this.columnDetails.Text = "Error Details";
            this.columnDetails.Width = 280;
            // 
            // buttonPause
            // 
            this.buttonPause.Location = new System.Drawing.Point(500, 270);
            this.buttonPause.Name = "buttonPause";
            this.buttonPause.Size = new System.Drawing.Size(75, 23);
            this.buttonPause.TabIndex = 4;
            this.buttonPause.Text = "Pause";
            this.buttonPause.UseVisualStyleBackColor = true;
            this.buttonPause.Visible = false;
            this.buttonPause.Click += new System.EventHandler(this.buttonPause_Click);
            // 
            // ErrorListControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonPause);
            this.Controls.Add(this.listErrors);
            this.Controls.Add(this.buttonExport);
            this.Controls.Add(this.buttonClearAll);
            this.DoubleBuffered = true;
            this.Name = "ErrorListControl";
            this.Size = new System.Drawing.Size(580, 305);
            this.ResumeLayout(false);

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

		private System.Windows.Forms.Button buttonClearAll;
		private System.Windows.Forms.Button buttonExport;
		private System.Windows.Forms.ListView listErrors;
		private System.Windows.Forms.ColumnHeader columnTime;
		private System.Windows.Forms.ColumnHeader columnSource;
		private System.Windows.Forms.ColumnHeader columnType;
		private System.Windows.Forms.ColumnHeader columnDetails;
		private System.Windows.Forms.Button buttonPause;
		
		private System.ComponentModel.IContainer components = null;
		#endregion
	}
}
