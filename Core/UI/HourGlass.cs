/*
 * Turns on the application wait cursor for the lifetime of an instance, for use in a using block.
 * The static Enabled property also lets callers toggle it directly. Dispose clears the flag
 * unconditionally, so with nested instances the inner one turns the cursor off early.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Melmetix.Core.UI
{
	public class HourGlass : IDisposable
	{
		[DllImport("user32.dll")]
		private static extern IntPtr SendMessage(IntPtr hWnd,int msg,IntPtr wp,IntPtr lp);

		public HourGlass()
        {
            HourGlass.Enabled = true;
        }

        // A dispose method allows you to return the
        // cursor to its previous state using the
        // using() convention
        public void Dispose()
        {
            HourGlass.Enabled = false;
        }

        public static bool Enabled
        {
            get
            {
                return Application.UseWaitCursor;
            }
            set
            {
				// Unchanged values return early, so no message is sent.
				if (value == Application.UseWaitCursor)
				{
					return;
				}
            
                Application.UseWaitCursor = value;
				
                Form frm = Form.ActiveForm;
				
                // The message is sent only when the application has an active form; otherwise the
                // flag alone is changed.
                if (frm != null)
                {
					SendMessage(frm.Handle,0x0020,frm.Handle,(IntPtr)1);
                }
            }
        }
	}
}
