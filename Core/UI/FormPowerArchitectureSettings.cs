/*
 * Edits a power architecture configuration across four converter rows, each showing a slave
 * address, a master caption, a Change button and a rail label, all read from a
 * PowerArchitectureConfigurationEditHelper. Every checkbox change, rail creation and master change
 * ends in update(), which redraws the Create rail button and all four rows from the current
 * helper. Rail creation and master changes replace the helper with the one the call returns, and
 * ArchitectureConfig hands the caller that helper's Configuration once OK is confirmed.
 */
using Melmetix.Core;
using Melmetix.Core.Entity;
using Melmetix.MonitorControlLibrary;
using Melmetix.Util;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Melmetix.Core.UI
{
    public partial class FormPowerArchitectureSettings : Form
    {
        /// <summary>
        /// Replaced, not modified, by each edit action, so it always holds the latest edited state
        /// that update() renders.
        /// </summary>
        private PowerArchitectureConfigurationEditHelper helper;

        public FormPowerArchitectureSettings(PowerArchitectureConfiguration config)
        {
            // Set before InitializeComponent so the helper exists before any handler or update()
            // could read it.
            this.helper = new PowerArchitectureConfigurationEditHelper(config);

            InitializeComponent();

            initRemark();
            // Must follow InitializeComponent because update() writes to the designer-created
            // controls.
            update();
        }

        private void initRemark()
        {
            textRemark.AppendText("- Tick the checkboxes to select the phase combination of converters to define the rails desired.");
            textRemark.AppendText(Environment.NewLine);
            textRemark.AppendText("- By selecting “OK” you will apply the combination of phases to create the rails desired and the default module factory settings of the module.");
        }

        private void update()
        {
            updateButtonCreateRail();
            updateRecord0();
            updateRecord1();
            updateRecord2();
            updateRecord3();
        }

        private void updateButtonCreateRail()
        {
            // The helper receives the checked row indices, and if no rail can be built from them
            // it returns an undefined option, which disables the button.
            Option<int> railSize = helper.RailToBeCreated(this.SelectedIndices);
            buttonCreateRail.Enabled = railSize.isDefined();
            buttonCreateRail.Text = CaptionButtonCreateRail(railSize);
        }

        /// <summary>
        /// Rebuilt on every read in ascending row order, e.g. rows 1 and 3 ticked gives [1, 3]; no
        /// ticks gives an empty list.
        /// </summary>
        private List<int> SelectedIndices
        {
            get
            {
                List<int> list = new List<int>();
                if (checkConverter0.Checked) list.Add(0);
                if (checkConverter1.Checked) list.Add(1);
                if (checkConverter2.Checked) list.Add(2);
                if (checkConverter3.Checked) list.Add(3);
                return list;
            }
        }

        /// <summary>
        /// A count of 1 yields "Create 1-phase rails", a count of 3 yields "Create 3-phase rail",
        /// and an undefined option restores the designer caption.
        /// </summary>
        private string CaptionButtonCreateRail(Option<int> railToBeCreated)
        {
            if (railToBeCreated.isDefined())
            {
                int count = railToBeCreated.get();
                if (count == 1)
                {
                    return "Create 1-phase rails";
                }
                else
                {
                    return String.Format("Create {0}-phase rail", count);
                }
            }
            else
            {
                return "Create rail";
            }
        }

        private void updateRecord0()
        {
            updateRecord(0, checkConverter0, labelAddress0, labelMaster0, buttonChange0, labelRail0);
        }

        /// <summary>
        /// The address is written before the checkbox step because updateCheckbox enables the box
        /// based on that label's text.
        /// </summary>
        private void updateRecord(int index, CheckBox checkbox, Label address, Label isMaster, Button buttonChange, Label rail)
        {
            updateSlaveAddress(index, address);
            updateCheckbox(index, checkbox, address);
            updateIsMaster(index, isMaster);
            updateButtonChange(index, buttonChange);
            updateRail(index, rail);
        }

        private void updateSlaveAddress(int index, Label address)
        {
            // Formats the address as two uppercase hex digits, so 5 shows "0x05" and 26 shows
            // "0x1A"; an undefined address leaves the label empty.
            address.Text = helper.SlaveAddress(index).map(a => String.Format("0x{0:X2}", a)).getOrElse("");
        }

        private void updateCheckbox(int index, CheckBox checkbox, Label address)
        {
            // A row with no address gets a disabled checkbox.
            checkbox.Enabled = !address.Text.Equals("");
        }

        private void updateIsMaster(int index, Label isMaster)
        {
            Option<bool> master = helper.IsMultiPhaseMaster(index);
            Option<bool> slave = helper.IsSlave(index);
            // The caption needs both facts, so if either option is undefined the label is blanked.
            if (master.isDefined() && slave.isDefined())
            {
                isMaster.Text = isMasterCaption(master.get(), slave.get());
            }
            else
            {
                isMaster.Text = "";
            }
        }

        private string isMasterCaption(bool isMultiPhaseMaster, bool isSlave)
        {
            // Master status takes precedence over slave status; a row that is neither shows "NA".
            if (isMultiPhaseMaster) return "Yes";
            if (isSlave) return "No";
            return "NA";
        }

        private void updateButtonChange(int index, Button buttonChange)
        {
            Option<bool> slave = helper.IsSlave(index);
            // Change is shown only where the helper defines the row as a slave.
            buttonChange.Visible = slave.isDefined() && slave.get();
        }

        private void updateRail(int index, Label rail)
        {
            Option<int> phaseCount = helper.PhasesInRailCount(index);
            // A phase count of 0 is shown as "1-phase rails", any other count p as "p-phase rail".
            rail.Text = phaseCount.map(p => (p == 0) ? "1-phase rails" : String.Format("{0}-phase rail", p)).getOrElse("");
        }

        private void updateRecord1()
        {
            updateRecord(1, checkConverter1, labelAddress1, labelMaster1, buttonChange1, labelRail1);
        }

        private void updateRecord2()
        {
            updateRecord(2, checkConverter2, labelAddress2, labelMaster2, buttonChange2, labelRail2);
        }

        private void updateRecord3()
        {
            updateRecord(3, checkConverter3, labelAddress3, labelMaster3, buttonChange3, labelRail3);
        }

        public PowerArchitectureConfiguration ArchitectureConfig
        {
            get
            {
                return helper.Configuration;
            }
        }

        private void buttonCreateRail_Click(object sender, EventArgs e)
        {
            // The helper builds the rail from the ticked rows; the current selection has to be
            // read before unselectAll clears it.
            helper = helper.RailCreated(this.SelectedIndices);
            update();
            // Each box unchecked here raises CheckedChanged, which runs update() again against the
            // new helper.
            unselectAll();
        }

        private void unselectAll()
        {
            checkConverter0.Checked = false;
            checkConverter1.Checked = false;
            checkConverter2.Checked = false;
            checkConverter3.Checked = false;
        }

        private void buttonChange0_Click(object sender, EventArgs e)
        {
            // The same pattern repeats for rows 1 to 3: ask the helper for the master change, keep
            // the returned helper, then redraw.
            helper = helper.MasterChanged(0);
            update();
        }

        private void buttonChange1_Click(object sender, EventArgs e)
        {
            helper = helper.MasterChanged(1);
            update();
        }

        private void buttonChange2_Click(object sender, EventArgs e)
        {
            helper = helper.MasterChanged(2);
            update();
        }

        private void buttonChange3_Click(object sender, EventArgs e)
        {
            helper = helper.MasterChanged(3);
            update();
        }

        private void checkConverter0_CheckedChanged(object sender, EventArgs e)
        {
            update();
        }

        private void checkConverter1_CheckedChanged(object sender, EventArgs e)
        {
            update();
        }

        private void checkConverter2_CheckedChanged(object sender, EventArgs e)
        {
            update();
        }

        private void checkConverter3_CheckedChanged(object sender, EventArgs e)
        {
            update();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            DialogResult dialogResult = MessageBox.Show("Are you sure you want to configure the converters with the rails defined and apply the default module settings?", "Power Architecture Configuration", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dialogResult == DialogResult.Yes)
            {
                // Only a Yes answer closes with OK; answering No leaves the dialog open for more
                // edits.
                DialogResult = DialogResult.OK;
                Close();
            }
        }
    }
}
