/*
 * User control that draws one DC-DC converter and exposes its child monitors as a single
 * MonitorItemGroup. It also acts as a MonitorItem itself: update extracts the converter model,
 * hands it to ConverterControlUtil for drawing, then calls the after-update callback. Clicking the
 * converter box raises the click callback. SlaveAddress reads back the hex address that the
 * monitor shows.
 */
using System;
using System.Windows.Forms;
using Melmetix.Core.Entity;
using Melmetix.Core.Model;
using Melmetix.Util;
using Melmetix.MonitorControlLibrary;

namespace Melmetix.Core.UI
{
    public partial class DCDCConverterControl : UserControl, MonitorItemGroup, MonitorItem
    {
        ConverterControlUtil util;
        string monitorItemName = "Name";
        string monitorNamePrefix = "";
        bool itemNamesPrefixed;
        /// <summary>
        /// Both callbacks default to no-op delegates, so update and clicks work before any setter
        /// is called.
        /// </summary>
        Action<MonitorItem, object> onAfterUpdate = delegate { };
        Action onClicked = delegate { };

        public DCDCConverterControl()
        {
            // InitializeComponent must run first; until then the control fields the helper
            // captures are still null.
            InitializeComponent();
            util = new ConverterControlUtil(monitorConverterBox, monitorOutputA,
                monitorOutputB, monitorOutputLineA, monitorOutputLineB, monitorOutputLineB2A, labelOutputA, labelOutputB, loadInfoA, loadInfoB);
        }

        public string MonitorItemName
        {
            get { return monitorItemName; }
            set { monitorItemName = value; }
        }

        public string MonitorNamePrefix
        {
            get { return monitorNamePrefix; }
            set { monitorNamePrefix = value; }
        }

        public MonitorItemList MonitorItems
        {
            get
            {
                MonitorItemList items = new MonitorItemList(
                        monitorSlaveAddress)
                    .Append(loadInfoA.MonitorItems)
                    .Append(loadInfoB.MonitorItems);
                // The flag limits PrefixItemNamesWith to the first read of this property, so
                // repeated reads do not stack the prefix.
                if (!itemNamesPrefixed)
                {
                    items.PrefixItemNamesWith(monitorNamePrefix);
                    itemNamesPrefixed = true;
                }
                // Appended after the prefixing step, so this control's own item name never gets
                // the prefix.
                return items
                    .Append(this);
            }
        }

        public void SetOnAfterUpdate(Action<MonitorItem, object> onAfterUpdate)
        {
            this.onAfterUpdate = onAfterUpdate;
        }

        public void SetOnClicked(Action onClicked)
        {
            this.onClicked = onClicked;
        }

        public void update(object value)
        {
            // The after-update callback runs only once drawing has finished, and gets the raw
            // value rather than the extracted model.
            DCDCConverterModel model = MonitorItemBase.Extract<DCDCConverterModel>(this, value).get();
            util.update(model);
            onAfterUpdate(this, value);
        }

        private void rectangleConverter_Click(object sender, EventArgs e)
        {
            onClicked();
        }

        public Option<byte> SlaveAddress
        {
            get
            {
                return ParseAddress(monitorSlaveAddress.Text);
            }
        }

        /// <summary>
        /// Expects text in the designer's "0x{0:X2}" form. For example, "0x1F" becomes "1F", which
        /// parses to 31. Short or null text, bad hex digits and values above FF all throw inside
        /// the try, so they yield None.
        /// </summary>
        private Option<byte> ParseAddress(string s)
        {
            try
            {
                string hex = removeHeading0x(s);
                byte address = Convert.ToByte(hex, 16);
                return Option<byte>.Some(address);
            }
            catch (Exception)
            {
                return Option<byte>.None();
            }
        }

        private string removeHeading0x(string s)
        {
            return s.Substring(2);
        }
    }
}
