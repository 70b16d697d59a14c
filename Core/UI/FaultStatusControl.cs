/*
 * Groups the seven designer-built fault monitor controls as a monitor item group, and applies
 * MonitorNamePrefix to them through PrefixItemNamesWith on the first read of MonitorItems.
 */
using System.Windows.Forms;

namespace Melmetix.Core.UI
{
    public partial class FaultStatusControl : UserControl, Melmetix.MonitorControlLibrary.MonitorItemGroup
    {
        #region Private Data
        private string monitorNamePrefix;
        private bool itemNamesPrefixed;
        #endregion
        public FaultStatusControl()
        {
            InitializeComponent();
        }
        #region Public Properties
        public Melmetix.MonitorControlLibrary.MonitorItemList MonitorItems
        {
            get
            {
                // A new list is built on every read, holding the same seven controls in the order
                // UVLO, OVLO, OTP, OVPA, OVPB, OCPA, OCPB.
                Melmetix.MonitorControlLibrary.MonitorItemList monitorItems = new MonitorControlLibrary.MonitorItemList(
                    this.monitorUVLO, this.monitorOVLO, this.monitorOTP, this.monitorOVPA, this.monitorOVPB, this.monitorOCPA, this.monitorOCPB);

                // After the first read, the flag skips this call, so MonitorNamePrefix must be set
                // before MonitorItems is first read; later prefix changes are not applied here.
                if (!itemNamesPrefixed)
                {
                    monitorItems.PrefixItemNamesWith(this.monitorNamePrefix);
                    itemNamesPrefixed = true;
                }
                return monitorItems;
            }
        }

        public string MonitorNamePrefix
        {
            get
            {
                return monitorNamePrefix;
            }
            set
            {
                monitorNamePrefix = value;
            }
        }
        #endregion
    }
}
