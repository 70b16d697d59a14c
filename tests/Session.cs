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

        public Session() : this(DeviceFile.Shipped)
        {
        }

        public Session(string[] deviceFile)
        {
            // Must come before MainController is built, so the adapter it creates reads this file.
            DeviceFile.Use(deviceFile);
            Controller = new MainController(1);
            var scanned = new ManualResetEvent(false);
            Controller.DetectPowerArchitecture(new ConverterScanHandlerImpl((a, m) => { }, a => { }, () => scanned.Set(), m => scanned.Set()));
            // The wait result is not checked; later asserts fail if the scan did not finish.
            scanned.WaitOne(60000);
            var polled = new ManualResetEvent(false);
            // Polls every converter once, so monitor values exist before any test starts.
            Controller.PollFull(a => { }, () => polled.Set());
            polled.WaitOne(60000);
        }

        /// <summary>Shows a tab in a window, as the main window holds it.</summary>
        public static T Shown<T>(T tab) where T : Control
        {
            // The tab must be shown in a form so controls get handles and FindForm returns the
            // window.
            var window = new Form { Size = new System.Drawing.Size(1100, 850) };
            window.Controls.Add(tab);
            window.Show();
            return tab;
        }

        /// <summary>Reads a command's answer on a page of the device.</summary>
        public byte[] Read(byte address, byte page, byte command, ushort length)
        {
            // Command 0x00 selects the PMBus page. This leaves the device on that page for later
            // commands.
            Device.Write(address, 0x00, new[] { page });
            return Device.Read(address, command, length);
        }

        /// <summary>Runs the UI until the condition holds (or 30 s pass).</summary>
        public static void Until(Func<bool> condition)
        {
            var watch = System.Diagnostics.Stopwatch.StartNew();
            // Gives up after 30 s without failing; callers assert afterwards.
            while (watch.ElapsedMilliseconds < 30000 && !condition())
            {
                // Pumps messages so UI timers, BeginInvoke calls and control updates can run while
                // waiting.
                Application.DoEvents();
                Thread.Sleep(2);
            }
        }

        /// <summary>Clicks a button that opens a progress dialog, and closes the dialog once it has finished.</summary>
        public static string ClickThroughProgress(Button button)
        {
            return ThroughProgress(button.PerformClick);
        }

        public static string ThroughProgress(Action click)
        {
            // Stays empty if no progress dialog ever appears.
            string shown = "";
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            // A WinForms timer ticks only while the UI thread pumps messages. Here that happens
            // inside the modal dialog's loop while click() is still running.
            timer.Tick += (s, e) =>
            {
                Form progress = Application.OpenForms.OfType<FormSettingProgress>().FirstOrDefault();
                Control close = progress == null ? null : progress.Controls.Find("buttonClose", true).First();
                // The Close button enabled means the operation has finished, so the labels hold
                // the final result.
                if (close != null && close.Enabled)
                {
                    shown = progress.Controls.Find("labelProgress", true).First().Text + " " + progress.Controls.Find("labelError", true).First().Text;
                    timer.Stop();
                    progress.Close();
                }
            };
            timer.Start();
            click();
            timer.Stop();
            return shown.Trim();
        }
    }
}
