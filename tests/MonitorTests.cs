/*
 * Runs the monitor tab against a Session that has been scanned and fully polled. xUnit builds a
 * new instance for each test, so each test gets a fresh device file, controller and shown tab; the
 * constructor wires the tab to the controller, and Dispose closes its window. Tests act through
 * the UI, drive polling by hand with Poll, and then check the screen, the error list, a recording
 * file or registers read back from the device.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Melmetix.Core;
using Melmetix.Core.Entity;
using Melmetix.Core.UI;
using Xunit;

namespace Melmetix.Tests
{
    /// <summary>
    /// The device collection is shared with ScanTests, so none of these tests run in parallel; they
    /// all set the same process-wide device-file variable.
    /// </summary>
    [Collection("device")]
    public class MonitorTests : System.IDisposable
    {
        private readonly Session session = new Session();
        /// <summary>
        /// Field initializers run in order, so the session has scanned and polled before the tab is
        /// created and shown.
        /// </summary>
        private readonly MonitorTabControl tab = Session.Shown(new MonitorTabControl());

        public MonitorTests()
        {
            var initializer = new UIInitializerImpl();
            initializer.initMonitorTab(tab, index => { }, session.Controller, new SystemConfiguration());
            session.Controller.RegisterMonitorItems(tab.MonitorItems);
            session.Controller.RegisterRecordingUIComponents(tab.GetRecordingUIComponents());
            session.Controller.RegisterErrorListMonitor(new Melmetix.MonitorControlLibrary.MonitorItemList(tab.ErrorList));
        }

        public void Dispose()
        {
            tab.FindForm().Dispose();
        }

        private T Find<T>(string name) where T : Control
        {
            return (T)tab.Controls.Find(name, true).First();
        }

        /// <summary>Polls as the polling thread does, for a few rounds.</summary>
        private void Poll()
        {
            var step = new AutoResetEvent(false);
            var round = new AutoResetEvent(false);
            // After each Poll call the UI is pumped until step or round is signaled; WaitAny with
            // timeout 0 only probes, and it resets the AutoResetEvent it returns. Index 1 is
            // round, so the loop ends after four rounds or 400 calls, and RecordIfNecessary runs
            // once per round.
            for (int i = 0, rounds = 0; i < 400 && rounds < 4; i++)
            {
                session.Controller.Poll(step, round);
                int signaled = WaitHandle.WaitTimeout;
                Session.Until(() => (signaled = WaitHandle.WaitAny(new WaitHandle[] { step, round }, 0)) != WaitHandle.WaitTimeout);
                if (signaled == 1)
                {
                    rounds++;
                    session.Controller.RecordIfNecessary();
                }
            }
        }

        [Fact]
        public void EnableWritesOperationToTheConverters()
        {
            Session.Until(() => Find<TextBox>("monitorEnableAllowed").Text == "Enable");
            // Raises Click by calling Control's protected OnClick through reflection.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Find<Control>("monitorEnabled"), new object[] { EventArgs.Empty });
            Poll();
            Session.Until(() => Find<TextBox>("monitorEnableAllowed").Text == "Disable");
            Assert.Equal("Disable", Find<TextBox>("monitorEnableAllowed").Text);
            // Register 0x01 (OPERATION) must read 0x80 on both pages of 0x20 and on page 0 of
            // 0x21; Session.Read first selects the page through command 0x00.
            Assert.Equal(0x80, session.Read(0x20, 0, 0x01, 1)[0]);
            Assert.Equal(0x80, session.Read(0x20, 1, 0x01, 1)[0]);
            Assert.Equal(0x80, session.Read(0x21, 0, 0x01, 1)[0]);
        }

        [Fact]
        public void RecordingWritesTheHeaderThenRecordsEachPolling()
        {
            string path = Path.Combine(Path.GetTempPath(), "record-" + Guid.NewGuid() + ".csv");
            Find<TextBox>("textRecordFile").Text = path;
            Find<DateTimePicker>("pickerStartTime").Value = DateTime.Now.AddMinutes(-1);
            Find<Button>("buttonStartRecording").PerformClick();
            Session.Until(() => File.Exists(path));
            Poll();
            Session.Until(() => File.ReadAllLines(path).Length >= 3);
            string[] lines = File.ReadAllLines(path);
            Assert.StartsWith("\"Time\",\"Slave Address\"", lines[0]);
            Assert.Contains(lines, l => l.Contains("\"0x20\",\"SN80D0001\",\"LGA80D-00DADJJ\""));
            Assert.Contains(lines, l => l.Contains("\"0x21\""));
            Session.Until(() => Find<TextBox>("monitorRecordingStatus").Text != "");
            Assert.StartsWith("Stopping", Find<TextBox>("monitorRecordingStatus").Text);
        }

        [Fact]
        public void PollingErrorsReachTheErrorList()
        {
            // Replaces the device file with only 0x21's lines after the session's scan has found
            // 0x20, so polling 0x20 is expected to fail and its address to appear in the second
            // column of the error list.
            DeviceFile.Use(DeviceFile.Device("21", "21"));
            Poll();
            ListView errors = Find<ListView>("listErrors");
            Session.Until(() => errors.Items.Count > 0);
            Assert.Contains(errors.Items.Cast<ListViewItem>(), item => item.SubItems[1].Text.Contains("20"));
        }
    
        [Fact]
        public void OnOffConfigIsWrittenToEveryConverter()
        {
            Session.Until(() => Find<TextBox>("monitorEnableAllowed").Text == "Enable");
            Find<ComboBox>("comboOnOffConfig").SelectedIndex = 0;
            Find<Button>("buttonOnOffConfig").PerformClick();
            Poll();
            // Register 0x02 (ON_OFF_CONFIG) must read 0x17, which is the 0x16 from DataFormatTests
            // with bit 0 set; afterwards the enable box is expected to be hidden.
            Assert.Equal(0x17, session.Read(0x20, 0, 0x02, 1)[0]);
            Assert.Equal(0x17, session.Read(0x21, 0, 0x02, 1)[0]);
            Session.Until(() => !Find<TextBox>("monitorEnableAllowed").Visible);
            Assert.False(Find<TextBox>("monitorEnableAllowed").Visible);
        }
    }
}
