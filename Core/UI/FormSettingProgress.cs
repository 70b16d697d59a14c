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
            String errorMessagePrefix = "{0} completed with failure";
            this.PerformSafely(() =>
            {
                labelError.Text = error.Details;
                labelProgress.Text = String.Format(errorMessagePrefix, messagePrefix);
                buttonClose.Enabled = true;
            });
        }

        public void ShowCompleted(string messagePrefix)
        {
            String completeMessagePrefix = "{0} completed";
            this.PerformSafely(() =>
            {
                labelProgress.Text = String.Format(completeMessagePrefix, messagePrefix);
                buttonClose.Enabled = true;
            });
        }
    }
}
