using System.Windows.Forms;

namespace Melmetix.Core.UI
{
    public partial class FaultStatusControl : UserControl, Melmetix.MonitorControlLibrary.MonitorItemGroup
    {
        #region Private Data
        private string monitorNamePrefix;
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
                Melmetix.MonitorControlLibrary.MonitorItemList monitorItems = new MonitorControlLibrary.MonitorItemList(
                    this.monitorUVLO, this.monitorOVLO, this.monitorOTP, this.monitorOVPA, this.monitorOVPB, this.monitorOCPA, this.monitorOCPB);

                monitorItems.PrefixItemNamesWith(this.monitorNamePrefix);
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
