/*
 * Tests for the settings tab, run against a Session built from a device file. Each test gets a new
 * instance, so the constructor builds a fresh session and tab every time. The tab is initialised
 * against the session's controller, and its monitor items are registered. The constructor then
 * waits until the OVA box has text. Tests edit text boxes, click buttons (some through a progress
 * form) and read the converter's registers back through session.Read. The shared "device"
 * collection stops these classes from running in parallel with each other in xUnit.
 */
using System.Linq;
using System.Windows.Forms;
using Melmetix.Core;
using Melmetix.Core.UI;
using Xunit;

namespace Melmetix.Tests
{
    [Collection("device")]
    public class SettingsTests : System.IDisposable
    {
        /// <summary>
        /// The session is built from DeviceFile.Device with "20" for both arguments. Every register
        /// read and write in this class uses address 0x20.
        /// </summary>
        private readonly Session session = new Session(DeviceFile.Device("20", "20"));
        private readonly SettingsTabControl tab = Session.Shown(new SettingsTabControl());

        public SettingsTests()
        {
            // The callback passed here forwards each index to ExpandConverterAt on the same
            // controller.
            new UIInitializerImpl().initSettingsTab(tab, session.Controller, index => session.Controller.ExpandConverterAt(index));
            // Monitor items are registered only after initSettingsTab has set up the tab.
            session.Controller.RegisterMonitorItems(tab.MonitorItems);
            // Blocks until the OVA box is filled. Without this wait, the 1.8 that
            // SetWritesTheSettingsToTheConverter asserts first might not be there yet.
            Session.Until(() => Box("OVA (V)").Text != "");
        }

        public void Dispose()
        {
            // Disposes the form that Session.Shown placed the tab on, along with the tab.
            tab.FindForm().Dispose();
        }

        private Control Box(string label)
        {
            // The label is turned into a control name by dropping spaces and brackets. For
            // example, "OVA (V)" becomes "textOVAV". The search covers nested children, and First
            // throws if nothing matches.
            return tab.Controls.Find("text" + label.Replace(" ", "").Replace("(", "").Replace(")", ""), true).First();
        }

        private Button Button(string name)
        {
            return (Button)tab.Controls.Find(name, true).First();
        }

        [Fact]
        public void SetWritesTheSettingsToTheConverter()
        {
            Assert.Equal("1.8", Box("OVA (V)").Text);
            Box("OVA (V)").Text = "1.9";
            Assert.Equal("Configuration completed", Session.ClickThroughProgress(Button("buttonSet")));
            // Reads two bytes from register 0x21 on page 0 of 0x20. It decodes them with
            // L16uMarshaler and compares to three decimal places.
            Assert.Equal(1.9, new L16uMarshaler().unmarshal(session.Read(0x20, 0, 0x21, 2)), 3);
        }

        [Fact]
        public void RefusedValueIsShownAndNothingIsSent()
        {
            // The value 7 is out of range. The test expects an error naming OVA, no progress form,
            // and 1.8 still on the device.
            Box("OVA (V)").Text = "7";
            Button("buttonSet").PerformClick();
            Assert.Contains("OVA", tab.Controls.Find("labelMessage", true).First().Text);
            Assert.Empty(Application.OpenForms.OfType<FormSettingProgress>());
            Assert.Equal(1.8, new L16uMarshaler().unmarshal(session.Read(0x20, 0, 0x21, 2)), 3);
            // Text that is not a number gets its own parse message, naming the field with its
            // unit.
            Box("OVA (V)").Text = "abc";
            Button("buttonSet").PerformClick();
            Assert.Equal("Please enter a number for OVA (V)", tab.Controls.Find("labelMessage", true).First().Text);
        }

        [Fact]
        public void RestoreBringsBackTheDeviceFilesSettings()
        {
            // Puts 0 in register 0x00 and 1.0 in 0x21. Restore then has to write the device file's
            // 1.8 back.
            session.Device.Write(0x20, 0x00, new byte[] { 0 });
            session.Device.Write(0x20, 0x21, new L16uMarshaler().marshal(1.0));
            Assert.Equal("Restore completed", Session.ClickThroughProgress(Button("buttonRestore")));
            Assert.Equal(1.8, new L16uMarshaler().unmarshal(session.Read(0x20, 0, 0x21, 2)), 3);
        }

        [Fact]
        public void ResetFaultClearsTheStatus()
        {
            // Sets the register at 0x7C to 0x80. Reset Fault is expected to clear it to 0.
            session.Device.Write(0x20, 0x7C, new byte[] { 0x80 });
            Assert.Equal("Reset Fault completed", Session.ClickThroughProgress(Button("buttonResetFault")));
            Assert.Equal(0, session.Read(0x20, 0, 0x7C, 1)[0]);
        }
    }
}

namespace Melmetix.Tests
{
    [Collection("device")]
    public class ArchitectureTests
    {
        [Fact]
        public void NewArchitectureIsWrittenToTheConverters()
        {
            // Uses the shipped device file, with " 01 00 " replaced by " 01 80 " on the line
            // containing "# OPERATION".
            var session = new Session(DeviceFile.Shipped.Select(l => l.Contains("# OPERATION") ? l.Replace(" 01 00 ", " 01 80 ") : l).ToArray());
            var tab = Session.Shown(new SettingsTabControl());
            new UIInitializerImpl().initSettingsTab(tab, session.Controller, index => { });
            session.Controller.RegisterMonitorItems(tab.MonitorItems);
            var button = (Melmetix.MonitorControlLibrary.MonitorImageControl)tab.Controls.Find("buttonConfigureArchitecture", true).First();
            // Waits until the architecture button shows image index 1; a missing index counts as
            // 0.
            Session.Until(() => button.GetImageIndex().getOrElse(0) == 1);

            bool edited = false;
            // The timer ticks every 50 ms on the UI thread. This lets it drive the modal dialogs
            // while the progress run blocks the test.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.OfType<FormPowerArchitectureSettings>().FirstOrDefault();
                Form confirm = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Power Architecture Configuration");
                // The confirmation box is checked first. The timer stops so that Yes is clicked
                // only once, and the click is posted with BeginInvoke so it runs after this tick
                // returns.
                if (confirm != null)
                {
                    timer.Stop();
                    confirm.BeginInvoke(new System.Action(confirm.Controls.OfType<Button>().First(b => b.Text.Contains("Yes")).PerformClick));
                }
                else if (dialog != null && dialog.Controls.Find("labelAddress1", true).First().Text == "0x20" && !edited)
                {
                    // The edited flag makes sure the rail is created once, even though the dialog
                    // can be seen on later ticks.
                    edited = true;
                    ((CheckBox)dialog.Controls.Find("checkConverter1", true).First()).Checked = true;
                    ((Button)dialog.Controls.Find("buttonCreateRail", true).First()).PerformClick();
                    dialog.BeginInvoke(new System.Action(((Button)dialog.Controls.Find("buttonOK", true).First()).PerformClick));
                }
            };
            timer.Start();
            // OnClick is protected on Control, so it is invoked through reflection to raise the
            // button's click.
            string shown = Session.ThroughProgress(() => typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(button, new object[] { System.EventArgs.Empty }));
            Assert.Equal("Configure Power Architecture completed", shown);
            // Expects register 0xD3 to hold 01 00 on page 0 and 01 20 on page 1.
            Assert.Equal(new byte[] { 0x01, 0x00 }, session.Read(0x20, 0, 0xD3, 2));
            Assert.Equal(new byte[] { 0x01, 0x20 }, session.Read(0x20, 1, 0xD3, 2));
            tab.FindForm().Dispose();
        }
    }
}
