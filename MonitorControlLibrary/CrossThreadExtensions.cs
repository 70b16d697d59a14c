/*
 * Extension methods that run a delegate on the thread that owns a Windows Forms control. If the
 * caller is on another thread, the delegate is passed to Control.Invoke, which blocks until the UI
 * thread has run it. Otherwise the delegate runs directly, so the caller may call these from any
 * thread.
 */
using System;
using System.Windows.Forms;

namespace Melmetix.MonitorControlLibrary
{
    public static class CrossThreadExtensions
    {
        public static void PerformSafely(this Control target, Action action)
        {
            if (target.InvokeRequired)
            {
                target.Invoke(action);
            }
            else
            {
                action();
            }
        }

        public static void PerformSafely<T1>(this Control target, Action<T1> action, T1 parameter)
        {
            if (target.InvokeRequired)
            {
                // Invoke takes the arguments as a params object array and hands them to the
                // delegate on the UI thread.
                target.Invoke(action, parameter);
            }
            else
            {
                action(parameter);
            }
        }

        public static void PerformSafely<T1, T2>(this Control target, Action<T1, T2> action, T1 p1, T2 p2)
        {
            if (target.InvokeRequired)
            {
                target.Invoke(action, p1, p2);
            }
            else
            {
                action(p1, p2);
            }
        }
    }
}
