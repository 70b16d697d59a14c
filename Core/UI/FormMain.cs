/*
 * Hosts the monitor and settings tabs and hands both to the ProgramInitializer, which also
 * supplies the window title and is told when the window closes. On load, handles for every control
 * on the settings tab are created before onLoad runs, even though that tab has not yet been shown.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace Melmetix.Core.UI
{
    /// <summary>
    /// The main window: the monitor tab and the settings tab.
    /// </summary>
    public class FormMain : Form
    {
        private ProgramInitializer initializer;

        public FormMain(ProgramInitializer initializer)
        {
            this.initializer = initializer;
            InitializeComponent();
            // The title is built from this prefix together with the executing assembly.
            this.Text = initializer.getWindowTitle("DC-DC Converter Monitor v", Assembly.GetExecutingAssembly());
        }

        private void FormMain_Load(object sender, EventArgs e)
        {
            CreateHandles(settingsTab);
            initializer.onLoad(monitorTab, settingsTab, delegate { });
        }

        /// <summary>
        /// Creates the window handles of the hidden tab's controls, so that the polling thread's updates
        /// reach them on the UI thread (PerformSafely) rather than on its own.
        /// </summary>
        private static void CreateHandles(Control control)
        {
            // Reading Handle makes WinForms create the window handle if it does not exist; the
            // recursion does the same for each nested child.
            IntPtr handle = control.Handle;
            foreach (Control child in control.Controls)
            {
                CreateHandles(child);
            }
        }

        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            initializer.onClose();
        }

        private void InitializeComponent()
        {
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabMonitor = new System.Windows.Forms.TabPage();
            this.tabSettings = new System.Windows.Forms.TabPage();
            this.monitorTab = new MonitorTabControl();
            this.settingsTab = new SettingsTabControl();
            this.tabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabMonitor);
            this.tabControl.Controls.Add(this.tabSettings);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Name = "tabControl";
            // 
            // tabMonitor
            // 
            this.tabMonitor.AutoScroll = true;
            this.tabMonitor.Controls.Add(this.monitorTab);
            this.tabMonitor.Name = "tabMonitor";
            this.tabMonitor.Text = "Monitor";
            // 
            // tabSettings
            // 
            this.tabSettings.AutoScroll = true;
            this.tabSettings.Controls.Add(this.settingsTab);
            this.tabSettings.Name = "tabSettings";
            this.tabSettings.Text = "Settings";
            // 
            // monitorTab
            // 
            this.monitorTab.Location = new System.Drawing.Point(0, 0);
            this.monitorTab.Name = "monitorTab";
            // 
            // settingsTab
            // 
            this.settingsTab.Location = new System.Drawing.Point(0, 0);
            this.settingsTab.Name = "settingsTab";
            // 
            // FormMain
            // 
            this.ClientSize = new System.Drawing.Size(1070, 790);
            this.Controls.Add(this.tabControl);
            this.Name = "FormMain";
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.tabControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabMonitor;
        private System.Windows.Forms.TabPage tabSettings;
        private MonitorTabControl monitorTab;
        private SettingsTabControl settingsTab;
    }
}
