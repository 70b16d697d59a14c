/*
 * Pairs a converter display with enable-delay inputs for outputs A and B and turns them into an
 * EnableDelayList. Each update call extracts a DCDCConverterModel, enables or disables the inputs,
 * and sets the requiresEnable and oneDelayForBothPages flags. It then calls the after-update
 * callback. Delay reads those flags, so it reflects the most recent update; before the first
 * update requiresEnable is false and Delay is empty. Each text change in a delay box is
 * range-checked and reported with a message box.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Melmetix.MonitorControlLibrary;
using Melmetix.Core.Util;
using Melmetix.Core.Entity;
using Melmetix.Core.Model;
using Melmetix.Util;

namespace Melmetix.Core.UI
{
    public partial class DCDCConverterMonitorControl : UserControl, MonitorItem, MonitorItemGroup
    {                
        /// <summary>
        /// Inclusive range passed to TextParser.intIsValid and shown in the error text; the
        /// designer's MaxLength of 4 keeps typed values within four digits.
        /// </summary>
        private const int MIN_DELAY = 0;
        private const int MAX_DELAY = 9999;

        private string monitorItemName = "";
        private bool oneDelayForBothPages;
        private bool requiresEnable;

        /// <summary>
        /// Defaults to a no-op so update can call it before SetOnAfterUpdate is used.
        /// </summary>
        private Action<MonitorItem, object> onAfterUpdate = (item, value) => { };

        public DCDCConverterMonitorControl()
        {            
            InitializeComponent();                        
        }

        public string MonitorItemName
        {
            set {
                monitorItemName = value;
                this.converterControl.MonitorItemName = monitorItemName;
            }
            get { return monitorItemName; }
        }

        public string MonitorNamePrefix
        {
            set
            {
                this.converterControl.MonitorNamePrefix = value;
            }
            get
            {
                return this.converterControl.MonitorNamePrefix;
            }
        }

        public MonitorItemList MonitorItems
        {
            get {
                // This control comes first, followed by the inner converter control's items.
                return new MonitorItemList(new MonitorItem[] { this })
                    .Append(converterControl.MonitorItems);
            }
        }

        public EnableDelayList Delay
        {
            get {
                Option<byte> slaveAddress = this.converterControl.SlaveAddress;
                // With no slave address, or when the last update marked delays as not required, an
                // empty list is returned.
                if (slaveAddress.isEmpty() || !requiresEnable) return new EnableDelayList();

                return EnableDelayList.Create(slaveAddress.get(), EnableDelayA, EnableDelayB);
            }
        }

        private Option<int> EnableDelayA
        {
            get
            {
                // Text is parsed only when the box is enabled by update and its checkbox is
                // ticked; otherwise output A reports no delay.
                if (textDelayA.Enabled && checkEnableA.Checked)
                    return TextParser.toOptionInt(textDelayA.Text);
                return Option<int>.None();
            }
        }

        private Option<int> EnableDelayB
        {
            get
            {
                if (textDelayB.Enabled && checkEnableB.Checked)
                    return TextParser.toOptionInt(textDelayB.Text);
                // For single-output converters, B reuses A's delay. For example, with type ONE, A
                // checked with "25" and B disabled, B yields A's parsed 25.
                if (oneDelayForBothPages) return EnableDelayA;
                return Option<int>.None();
            }
        }
        
        public void SetOnAfterUpdate(Action<MonitorItem, object> onAfterUpdate)
        {
            this.onAfterUpdate = onAfterUpdate;
        }

        public void SetOnClicked(Action onClicked)
        {
            converterControl.SetOnClicked(onClicked);
        }

        public void update(object value)
        {

            DCDCConverterModel model = MonitorItemBase.Extract<DCDCConverterModel>(this, value).get();

            DCDCConverter converter = model.Converter;
            OutputType outputType = converter.OutputType;
            // Inputs become editable only for an active, non-merged converter; the B inputs also
            // need HasOutputB.
            if (converter.Active && outputType != OutputType.MERGED)
            {                
                textDelayA.Enabled = true;
                textDelayB.Enabled = converter.HasOutputB;

                checkEnableA.Enabled = true;
                checkEnableB.Enabled = converter.HasOutputB;

                requiresEnable = true;
            }
            else
            {
                textDelayA.Enabled = false;
                textDelayB.Enabled = false;

                checkEnableA.Enabled = false;
                checkEnableB.Enabled = false;

                requiresEnable = false;
            }

            // This flag is set whether or not the converter is active.
            if (outputType == OutputType.ONE)
            {
                oneDelayForBothPages = true;
            }
            else
            {
                oneDelayForBothPages = false;
            }

            // Runs after all controls and flags are updated, so the callback sees the new state.
            this.onAfterUpdate(this, value);

        }
        
        private void textDelayA_TextChanged(object sender, EventArgs e)
        {
            validateDelay(this.textDelayA);            
        }

        private void validateDelay(TextBox textControl)
        {
            // Runs on every keystroke. The text is not reverted, so an out-of-range value stays in
            // the box and is still read by EnableDelayA or EnableDelayB.
            if (!TextParser.intIsValid(textControl.Text, MIN_DELAY, MAX_DELAY))
            {
                ShowInvalidDelayMessageBox();         
            }
        }

        private void ShowInvalidDelayMessageBox()
        {            
            string msg = string.Format("Delay time must be between ({0}, {1})", MIN_DELAY, MAX_DELAY);
            MessageBox.Show(msg, "Invalid Delay Time", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        private void textDelayB_TextChanged(object sender, EventArgs e)
        {
            this.validateDelay(this.textDelayB);
        }
    }
}
