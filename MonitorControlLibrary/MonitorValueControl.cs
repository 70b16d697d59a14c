/*
 * A read-only TextBox that shows one monitored value as formatted text. update formats the value
 * through formatOutput from MonitorValueBase and sets Text on the UI thread with PerformSafely. It
 * then calls the after-update callback on the calling thread. New instances watch the property
 * "name" and format it with "{0:F2}", which is two decimal places.
 */
using System;
using System.Windows.Forms;
using Melmetix.Util;



namespace Melmetix.MonitorControlLibrary
{
    public class MonitorValueControl : TextBox
    , MonitorValue
  {
    private string monitorItemName = "name";
    private string formatString = "{0:F2}";

    private Action<MonitorItem, object> onAfterUpdate
      = (item, value) => { };

    private System.ComponentModel.IContainer components = null;

    public MonitorValueControl()
    {
      InitializeComponent();
      // ReadOnly is set because the text comes only from update, not from the user.
      this.ReadOnly = true;
    }


    protected override void OnPaint(PaintEventArgs pe)
    {
      // Call the OnPaint method of the base class.
      base.OnPaint(pe);
    }

    public string MonitorItemName
    {
      get { return monitorItemName; }
      set { monitorItemName = value; }
    }

    public string FormatString
    {
      get { return formatString; }
      set { formatString = value; }
    }

    public void SetOnAfterUpdate(Action<MonitorItem, object> onAfterUpdate)
    {
      this.onAfterUpdate = onAfterUpdate;
    }

    public void update(object value)
    {
      // Formatting also runs inside the delegate, so it happens on the UI thread.
      this.PerformSafely(() => Text =
        this.formatOutput(value));

      // The callback runs only after the text has been set, because Invoke blocks until the
      // delegate is done.
      onAfterUpdate(this, value);
    }

    protected override void Dispose(bool disposing) {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    /// <summary>
    /// Suspend and resume with no steps in between leave the layout as it was, and components stays
    /// null.
    /// </summary>
    private void InitializeComponent()
    {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }

  }
}
