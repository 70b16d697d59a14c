/*
 * Runs the program's converter scan, converter initialization and main window against device files
 * chosen for each test. Scan events go through a handler that logs each found model and address,
 * the completion or the error message into heard. It sets done on completion or on error, so the
 * test can wait with a timeout.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Melmetix.Core;
using Melmetix.Core.UI;
using Melmetix.Util;
using Xunit;

namespace Melmetix.Tests
{
    [Collection("device")]
    public class ScanTests
    {
        private readonly List<string> heard = new List<string>();
        private readonly ManualResetEvent done = new ManualResetEvent(false);

        private ConverterScanHandler Handler()
        {
            // Each found converter is logged as model@0x followed by its address in two hex
            // digits; the second callback is ignored.
            return new ConverterScanHandlerImpl(
                (address, model) => heard.Add(string.Format("{0}@0x{1:X2}", model.Name, address)),
                address => { },
                () => { heard.Add("completed"); done.Set(); },
                message => { heard.Add(message); done.Set(); });
        }

        [Fact]
        public void ScanFindsEachSupportedConverterThenInitializesThem()
        {
            // 0x21's lines are copied to address 0x42, and the log must show that model found
            // there, after 0x20 and before completed.
            DeviceFile.Use(DeviceFile.Device("20", "20").Concat(DeviceFile.Device("21", "42")).ToArray());
            var initializer = new ProgramInitializerImpl();
            initializer.onCreate();
            initializer.onStartConverterScan(Handler());
            Assert.True(done.WaitOne(60000));
            Assert.Equal(new[] { "LGA80D-00DADJJ@0x20", "LGA50D-01DADJJ@0x42", "completed" }, heard);

            var polled = new List<byte>();
            var initialized = new ManualResetEvent(false);
            initializer.onInitializeConverters(new ConverterInitializationHandlerImpl(polled.Add, () => initialized.Set()));
            Assert.True(initialized.WaitOne(60000));
            initializer.onClose();
            Assert.Contains((byte)0x20, polled);
            Assert.Contains((byte)0x42, polled);
        }

        [Fact]
        public void ScanWithNoConverterReportsIt()
        {
            // A file holding only a comment line gives no converter, so the error callback fires
            // and completed is never logged.
            DeviceFile.Use("# no converter");
            var initializer = new ProgramInitializerImpl();
            initializer.onCreate();
            initializer.onStartConverterScan(Handler());
            Assert.True(done.WaitOne(60000));
            Assert.Equal(new[] { "No converter is found. Please check H/W connection." }, heard);
        }
    
        [Fact]
        public void StartOpensTheMainWindowWhichRefreshesUntilItIsClosed()
        {
            DeviceFile.Use(DeviceFile.Shipped);
            var initializer = new ProgramInitializerImpl();
            Assert.Equal(DialogResult.OK, ConverterScanOps.startScan(initializer));
            var main = new FormMain(initializer);
            main.Show();
            Assert.Equal("DC-DC Converter Monitor v1.0.0", main.Text);
            Control total = main.Controls.Find("monitorTotalOPPower", true).First();
            Session.Until(() => total.Text.Contains("84.00"));
            Assert.Contains("84.00", total.Text);

            // Rewrites the shipped line that starts 20 0 8C, so the converter at 0x20 answers
            // differently; the total must rise from 84.00 to 93.00, which shows that the window
            // keeps polling and redrawing.
            DeviceFile.Use(DeviceFile.Shipped.Select(l => l.StartsWith("20 0 8C ") ? "20 0 8C 20 DB" : l).ToArray());
            Session.Until(() => total.Text.Contains("93.00"));
            Assert.Contains("93.00", total.Text);

            main.Close();
            // The private pollingThread field is read through reflection, and closing the window
            // must leave that thread stopped.
            var polling = (Option<PollingThread>)typeof(ProgramInitializerImpl)
                .GetField("pollingThread", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(initializer);
            Session.Until(() => polling.get().isStopped());
            Assert.True(polling.get().isStopped());
        }
    }
}
