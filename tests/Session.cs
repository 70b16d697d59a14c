using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Melmetix.Core;
using Melmetix.Core.UI;

namespace Melmetix.Tests
{
    /// <summary>A MainController on a fresh copy of the shipped device file, scanned and fully polled.</summary>
    public class Session
    {
        public readonly MainController Controller;
        public readonly PMBusI2CWrapperImpl Device = new PMBusI2CWrapperImpl();

        public Session()
        {
            DeviceFile.Use(DeviceFile.Shipped);
            Controller = new MainController(1);
            var scanned = new ManualResetEvent(false);
            Controller.DetectPowerArchitecture(new ConverterScanHandlerImpl((a, m) => { }, a => { }, () => scanned.Set(), m => scanned.Set()));
            scanned.WaitOne(60000);
            var polled = new ManualResetEvent(false);
            Controller.PollFull(a => { }, () => polled.Set());
            polled.WaitOne(60000);
        }

        /// <summary>Reads a command's answer on a page of the device.</summary>
        public byte[] Read(byte address, byte page, byte command, ushort length)
        {
            Device.Write(address, 0x00, new[] { page });
            return Device.Read(address, command, length);
        }

        /// <summary>Runs the UI until the condition holds (or 30 s pass).</summary>
        public static void Until(Func<bool> condition)
        {
            var watch = System.Diagnostics.Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < 30000 && !condition())
            {
                Application.DoEvents();
                Thread.Sleep(2);
            }
        }

        /// <summary>Clicks a button that opens a progress dialog, and closes the dialog once it has finished.</summary>
        public static string ClickThroughProgress(Button button)
        {
            string shown = "";
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form progress = Application.OpenForms.OfType<FormSettingProgress>().FirstOrDefault();
                Control close = progress == null ? null : progress.Controls.Find("buttonClose", true).First();
                if (close != null && close.Enabled)
                {
                    shown = progress.Controls.Find("labelProgress", true).First().Text + " " + progress.Controls.Find("labelError", true).First().Text;
                    timer.Stop();
                    progress.Close();
                }
            };
            timer.Start();
            button.PerformClick();
            timer.Stop();
            return shown.Trim();
        }
    }
}
