/*
 * Runs the converter scan and then converter initialization inside a modal dialog, and reports the
 * outcome as a DialogResult. The form hands its callbacks to the ProgramInitializer in two stages:
 * the scan callbacks when the form loads, then the initialization callbacks once the scan
 * completes. Every scanned or initialized address advances one shared progress bar. Detected
 * converters fill up to four read-only boxes in order. The dialog ends with OK from onCompleted,
 * or with Abort when the user clicks the Exit button that onDetectError reveals.
 */
using Melmetix.Util;
using Melmetix.MonitorControlLibrary;
using Melmetix.Core;
using log4net;
using System;
using System.Drawing;
using Melmetix.Core.Entity;
using System.Windows.Forms;

namespace Melmetix.Core.UI {

	public class ConverterScanOps {
		
		/// <summary>
		/// Shows the form modally and disposes it afterwards, returning OK after initialization
		/// completes or Abort if the user leaves through Exit after an error.
		/// </summary>
		public static DialogResult startScan(ProgramInitializer initializer) {
			using (FormConverterScan form = new FormConverterScan(initializer)) {
				return form.ShowDialog();
			}
		}
	}

	public partial class FormConverterScan : Form {
		private ProgramInitializer initializer;
		/// <summary>
		/// Box that receives the next detected converter; it becomes None once all four boxes are
		/// filled, and later detections are then not displayed.
		/// </summary>
		private Option<TextBox> nextDetected;
		private ILog logger = LogManager.GetLogger(typeof(FormConverterScan));
		
		public FormConverterScan(ProgramInitializer initializer) {
			this.initializer = initializer;
			initializer.onCreate();
			InitializeComponent();
			updateDialogIcon(false);
			nextDetected = Op.Some(textDetected1);
		}
		
		private void updateDialogIcon(bool isError) {
			if (isError) {
				pictureIcon.Image = SystemIcons.Error.ToBitmap();
			}
			else {
				pictureIcon.Image = SystemIcons.Information.ToBitmap();
			}
		}

		/// <summary>
		/// Scanning starts only here, so no scan callback can arrive before the controls exist.
		/// </summary>
		private void FormConverterScan_Load(object sender, EventArgs e) {
			ConverterScanHandlerImpl scanHandler = new ConverterScanHandlerImpl(onDetectValidAt, onDetectInvalidAt,
				onScanCompleted, onDetectError);
			initializer.onStartConverterScan(scanHandler);
		}

		/// <summary>
		/// Keeps the dialog open with an error icon; because the form has no control box, the Exit
		/// button, whose DialogResult is Abort, is the only way to close it.
		/// </summary>
		public void onDetectError(string message) {
			this.PerformSafely(() => {
				updateDialogIcon(true);
				labelWait.Text = message;
				buttonExit.Visible = true;
				AcceptButton = buttonExit;
				Application.DoEvents();
			});

		}

		public void onDetectValidAt(byte slaveAddress, ConverterModelType modelType) {
			onDetectAt(slaveAddress, Op.Some(modelType), isValid: true);
		}

		/// <summary>
		/// Valid and invalid addresses both advance the progress bar, but only a valid one carrying
		/// a model is recorded.
		/// </summary>
		private void onDetectAt(byte slaveAddress, Option<ConverterModelType> modelType, bool isValid) {
			this.PerformSafely(() => {
				logger.DebugFormat("onDetectAt({0:X2}); Progress={1}", slaveAddress, progressScan.Value);
				incrementProgress();
				labelCurrent.Text = string.Format("Slave address 0x{0:X2} scanned", slaveAddress);
				if (isValid) {
					recordDetected(slaveAddress, modelType);
				}
			});
		}

		private void recordDetected(byte slaveAddress, Option<ConverterModelType> modelType) {
			if (modelType.isDefined()) {
				ConverterModelType t = modelType.get();
				updateDetectedControls(slaveAddress, t, nextDetected);
			}
		}

		private void updateDetectedControls(byte slaveAddress, ConverterModelType t, Option<TextBox> nextDetected) {
			if (nextDetected.isDefined()) {
				// For example, a model named M at address 10 shows as "M@0x0A".
				string detected = string.Format("{0}@0x{1:X2}", t.Name, slaveAddress);
				nextDetected.get().Text = detected;
			}
			// Advances even when no box is left, so nextDetected stays None.
			this.nextDetected = getNextDetectedTextBox(nextDetected);
		}

		private Option<TextBox> getNextDetectedTextBox(Option<TextBox> nextDetected) {
			if (nextDetected.isDefined()) {
				TextBox textBox = nextDetected.get();
				if (textBox == textDetected1)
					return Op.Some(textDetected2);
				if (textBox == textDetected2)
					return Op.Some(textDetected3);
				if (textBox == textDetected3)
					return Op.Some(textDetected4);
				return Op.None<TextBox>();
			}
			else {
				return Op.None<TextBox>();
			}
		}

		/// <summary>
		/// Clamped at Maximum so extra callbacks cannot push Value out of range, which ProgressBar
		/// rejects with an exception.
		/// </summary>
		private void incrementProgress() {
			if (progressScan.Value < progressScan.Maximum)
				progressScan.Value++;
		}

		public void onDetectInvalidAt(byte slaveAddress) {
			onDetectAt(slaveAddress, Op.None<ConverterModelType>(), isValid: false);
		}
		
		public void onScanCompleted() {
			this.PerformSafely(() => {
				updateUIForScanCompleted();
				// Initialization starts only after the scan UI has been updated, and its callbacks
				// keep advancing the same progress bar.
				startConvertersInitialization();
			});
		}

		private void updateUIForScanCompleted() {
			logger.DebugFormat("onScanCompleted; Progress={0}", progressScan.Value);
			incrementProgress();
			this.Text = "Initialize User Interface";
			labelWait.Text = "Please wait while converter data are being intialized";
			labelCurrent.Text = "";
		}

		private void startConvertersInitialization() {
			ConverterInitializationHandlerImpl initHandler = new ConverterInitializationHandlerImpl(onInitConverter,
				onCompleted);
			initializer.onInitializeConverters(initHandler);
		}

		public void onInitConverter(byte slaveAddress) {
			this.PerformSafely(() => {
				logger.DebugFormat("onInit({0:X2}); Progress={1}", slaveAddress, progressScan.Value);
				incrementProgress();
				labelCurrent.Text = string.Format("Slave address 0x{0:X2} initalized", slaveAddress);
			});
		}

		public void onCompleted() {
			this.PerformSafely(() => {
				// Setting DialogResult makes ShowDialog in startScan return OK.
				DialogResult = DialogResult.OK;
				Close();
			});
		}
	}

}
