/*
 * Configures log4net from log4net.config in the application's base directory, then runs the
 * converter scan. The main window opens only if the scan returns OK; otherwise Main returns
 * without showing it.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Melmetix.Core.UI;

namespace Melmetix
{
    static class Program
    {
        /// <summary>
        /// Scans the converters, then opens the main window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            log4net.Config.XmlConfigurator.Configure(new FileInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log4net.config")));
            Application.EnableVisualStyles();
            ProgramInitializer initializer = new ProgramInitializerImpl();
            // The same initializer instance is used for the scan and for the main window.
            if (ConverterScanOps.startScan(initializer) == DialogResult.OK)
            {
                Application.Run(new FormMain(initializer));
            }
        }
    }
}
