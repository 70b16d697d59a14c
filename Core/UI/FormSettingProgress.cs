/*
 * Reports one configuration run: ShowProgress updates the status text while work runs, and
 * ShowError or ShowCompleted writes the final text and enables the Close button. That button
 * starts disabled, so the dialog cannot be dismissed with it until one of those two methods has
 * run. Each method applies its control changes as a single action passed to PerformSafely.
 */
using Melmetix.Core.Model;
using Melmetix.MonitorControlLibrary;
using System;
using System.Windows.Forms;

namespace Melmetix.Core.UI
{
    public partial class FormSettingProgress : Form
    {
        public FormSettingProgress()
        {
            InitializeComponent();
        }

        public void ShowProgress(string messagePrefix)
        {
            this.PerformSafely(() => labelProgress.Text = messagePrefix + " in progress");
        }

        public void ShowError(ErrorItem error, string messagePrefix)
        {
            String errorMessageFormat = "{0} completed with failure";
            this.PerformSafely(() =>
            {
                // The failure details go to their own label, leaving the status line to carry the
                // prefix and outcome.
                labelError.Text = error.Details;
                labelProgress.Text = String.Format(errorMessageFormat, messagePrefix);
                buttonClose.Enabled = true;
            });
        }

        public void ShowCompleted(string messagePrefix)
        {
            String completeMessageFormat = "{0} completed";
            this.PerformSafely(() =>
            {
                labelProgress.Text = String.Format(completeMessageFormat, messagePrefix);
                buttonClose.Enabled = true;
            });
        }
    }
}
