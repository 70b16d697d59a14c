/*
 * Hosts a converter settings panel and a power architecture panel, and forwards the converter
 * panel's set, restore and reset-fault requests to callbacks supplied by the host. Each request
 * opens a modal progress form, and the callback finishes it by calling the continuation it is
 * given. The host must register these callbacks before the user acts, because the fields start as
 * null. Each update with a PowerConversionModel stores the model's architecture configuration and
 * decides whether the configure-architecture button counts as enabled. The button's click handler
 * uses that stored configuration to open an editing dialog.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Melmetix.MonitorControlLibrary;
using Melmetix.Util;
using Melmetix.Core.Model;
using Melmetix.Core.Entity;

namespace Melmetix.Core.UI
{
    public partial class SettingsTabControl : UserControl, MonitorItemGroup, SettingsUIComponent, MonitorItem
    {
        /// <summary>
        /// Indexes into buttonConfigureArchitecture's Images list. Index 0 shows the disabled look,
        /// and a click only does something while index 1 is shown.
        /// </summary>
        private const int DISABLE_BUTTON_CONFIGURE_ARCHITECTURE = 0;
        private const int ENABLE_BUTTON_CONFIGURE_ARCHITECTURE = 1;

        private string monitorItemName = "Name";

        private Action<int, Action<Option<ErrorItem>>> onRestore;
        private Action<int, Action<Option<ErrorItem>>> onResetFault;
        private Action<int, ConverterSettings, Action<Option<ErrorItem>>> onSet;
        private Action<PowerArchitectureConfiguration, Action<Option<ErrorItem>>> onConfigureArchitecture;
        private Action<MonitorItem, object> onAfterUpdate = (item, value) => { };
        /// <summary>
        /// Holds the latest architecture configuration from update, or the one the user last
        /// submitted. It starts as None, so clicks do nothing until a model that carries a
        /// configuration arrives.
        /// </summary>
        private Option<PowerArchitectureConfiguration> powerArchitectureConfiguration = Op.None<PowerArchitectureConfiguration>();

        public SettingsTabControl()
        {
            InitializeComponent();
            // The converter panel only reports the converter index and the settings. These lambdas
            // route each request through the progress-form wrappers below.
            converterSettings.setOnSet((converterIndex, settings) => ConfigureConverter(converterIndex, settings));
            converterSettings.setOnRestore((converterIndex) => Restore(converterIndex));
            converterSettings.setOnResetFault((converterIndex) => ResetFault(converterIndex));
            enableButtonConfigureArchitecture(false);
        }

        /// <summary>
        /// The enabled state lives in the displayed image index, not in the control's Enabled
        /// property. The click handler reads that index back to decide whether to act.
        /// </summary>
        private void enableButtonConfigureArchitecture(bool toEnable)
        {
            if (toEnable)
            {
                buttonConfigureArchitecture.SetImageIndex(Op.Some<int>(ENABLE_BUTTON_CONFIGURE_ARCHITECTURE));
            }
            else
            {
                buttonConfigureArchitecture.SetImageIndex(Op.Some<int>(DISABLE_BUTTON_CONFIGURE_ARCHITECTURE));
            }
            buttonConfigureArchitecture.BackColor = Color.Transparent;
        }

        public string MonitorItemName
        {
            get
            {
                return monitorItemName;
            }
            set
            {
                monitorItemName = value;
            }
        }

        /// <summary>
        /// onSet runs before ShowDialog, so the callback can report completion at once or later.
        /// ShowDialog then blocks until the user closes the form, and the form is disposed
        /// afterwards. Restore and ResetFault follow the same sequence.
        /// </summary>
        private void ConfigureConverter(int converterIndex, ConverterSettings settings)
        {
            var progressForm = this.CreateProgressForm("Configuration");
            this.onSet(converterIndex, settings, progressForm.Item2);
            progressForm.Item1.ShowDialog();
            progressForm.Item1.Dispose();
        }

        /// <summary>
        /// Pairs a new progress form with a continuation. Passing None to the continuation shows
        /// completion, and Some(error) shows that error. The prefix labels both messages, for
        /// example "Restore".
        /// </summary>
        private Tuple<FormSettingProgress, Action<Option<ErrorItem>>> CreateProgressForm(string messagePrefix)
        {
            var formProgress = new FormSettingProgress();
            formProgress.ShowProgress(messagePrefix);
            Action<Option<ErrorItem>> updateFormProgressBasedOnError = error =>
            {
                if (error.isEmpty())
                {
                    formProgress.ShowCompleted(messagePrefix);
                }
                else
                {
                    formProgress.ShowError(error.get(), messagePrefix);
                }
            };
            return Tuple.Create(formProgress, updateFormProgressBasedOnError);
        }

        private void Restore(int converterIndex)
        {
            var progressForm = this.CreateProgressForm("Restore");
            this.onRestore(converterIndex, progressForm.Item2);
            progressForm.Item1.ShowDialog();
            progressForm.Item1.Dispose();
        }

        private void ResetFault(int converterIndex)
        {
            var progressForm = this.CreateProgressForm("Reset Fault");
            this.onResetFault(converterIndex, progressForm.Item2);
            progressForm.Item1.ShowDialog();
            progressForm.Item1.Dispose();
        }

        /// <summary>
        /// Appends this control last, so that the model value reaches update below alongside the
        /// child panels' items.
        /// </summary>
        public MonitorItemList MonitorItems
        {
            get
            {
                return
                    new MonitorItemList(converterSettings)
                    .Append(simplePowerArchitecture.MonitorItems)
                    .Append(converterSettings.MonitorItems)
                    .Append(this);
            }
        }

        public void SetOnAfterUpdate(Action<MonitorItem, object> onAfterUpdate)
        {
            this.onAfterUpdate = onAfterUpdate;
        }

        public void setOnRestore(Action<int, Action<Option<ErrorItem>>> onRestore)
        {
            this.onRestore = onRestore;
        }

        public void setOnResetFault(Action<int, Action<Option<ErrorItem>>> onResetFault)
        {
            this.onResetFault = onResetFault;
        }

        public void setOnSet(Action<int, ConverterSettings, Action<Option<ErrorItem>>> onSet)
        {
            this.onSet = onSet;
        }

        public void SetOnConfigureArchitecture(Action<PowerArchitectureConfiguration, Action<Option<ErrorItem>>> onConfigureArchitecture)
        {
            this.onConfigureArchitecture = onConfigureArchitecture;
        }

        public void SetOnConverterClicked(Action<int> onConverterClicked)
        {
            simplePowerArchitecture.SetOnConverterClicked(onConverterClicked);
        }

        /// <summary>
        /// The value must be a PowerConversionModel, or the cast throws. The button is enabled only
        /// when the model is online, its status is defined and Enabled, and it has an architecture
        /// config. For example, an online model with status None leaves the button disabled.
        /// </summary>
        public void update(object value)
        {
            var model = (PowerConversionModel)value;
            this.PerformSafely(() =>
            {
                var status = model.Status;
                bool isOnline = model.Online;
                bool isRunning = status.isDefined() && status.get() == PowerConversionStatus.Enabled;
                this.powerArchitectureConfiguration = model.ArchitectureConfig;
                var architectureDefined = this.powerArchitectureConfiguration.isDefined();
                enableButtonConfigureArchitecture(isRunning && isOnline && architectureDefined);
                if (HourGlass.Enabled)
                {
                    HourGlass.Enabled = false;
                }
            });
        }

        private void buttonConfigureArchitecture_Click(object sender, EventArgs e)
        {
            // Both checks must pass: the enabled image must be showing and a configuration must be
            // cached.
            if (buttonConfigureArchitecture.GetImageIndex().get() == ENABLE_BUTTON_CONFIGURE_ARCHITECTURE &&
                this.powerArchitectureConfiguration.isDefined())
            {
                var newArchitectureConfiguration = this.AcquirePowerArchitectureConfiguration(this.powerArchitectureConfiguration.get());
                this.ConfigurePowerArchitecture(newArchitectureConfiguration);
            }
        }

        /// <summary>
        /// Returns Some only when the dialog closes with OK. ArchitectureConfig is read before the
        /// using block disposes the form. Cancel returns None, which leaves
        /// ConfigurePowerArchitecture doing nothing.
        /// </summary>
        private Option<PowerArchitectureConfiguration> AcquirePowerArchitectureConfiguration(PowerArchitectureConfiguration original)
        {
            using (var frm = new FormPowerArchitectureSettings(original))
            {
                DialogResult dr = frm.ShowDialog();
                if (dr == System.Windows.Forms.DialogResult.OK)
                {
                    return Op.Some(frm.ArchitectureConfig);
                }
            }

            return Op.None<PowerArchitectureConfiguration>();
        }

        private void ConfigurePowerArchitecture(Option<PowerArchitectureConfiguration> config)
        {
            if (config.isDefined())
            {
                var progressForm = this.CreateProgressForm("Configure Power Architecture");
                // The cache takes the submitted configuration before the callback reports its
                // outcome, so it keeps that value even if an error is shown. Only the next update
                // replaces it.
                this.powerArchitectureConfiguration = config;
                this.onConfigureArchitecture(config.get(), progressForm.Item2);
                progressForm.Item1.ShowDialog();
                progressForm.Item1.Dispose();
            }
        }
    }
}
