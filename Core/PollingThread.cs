/*
 * Runs a repeating poll loop on a long-running task. Each pass calls pollAction with two events:
 * the action sets the first after a single step and the second when a round ends. The loop then
 * waits for either event. A round end runs roundCompletedAction and sleeps pollTimeMs, while a
 * step end loops at once. stop cancels the token, which is checked only at the top of each pass,
 * so the loop ends after the current wait and sleep.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using log4net;

namespace Melmetix.Core
{
    public class PollingThread
    {
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private const int STEP_COMPLETED_INDEX = 0;
        private const int ROUND_COMPLETED_INDEX = 1;

        private int pollTimeMs;
        private Task task;
        private CancellationTokenSource cancellationTokenSource;
        private AutoResetEvent[] waitHandles;

        public PollingThread(int pollTimeMs)
        {
            this.pollTimeMs = pollTimeMs;
            // Starts an empty task so that isStopped returns true before start is ever called.
            this.task = new TaskFactory().StartNew(() => { });

            this.waitHandles = new AutoResetEvent[2] { new AutoResetEvent(false), new AutoResetEvent(false) };
        }

        public void start(Action<AutoResetEvent, AutoResetEvent> pollAction, Action roundCompletedAction)
        {
            cancellationTokenSource = new CancellationTokenSource();
            // The loop keeps this local pair, so stop can replace the field while the running loop
            // still waits on and later closes its own events.
            AutoResetEvent[] waitHandles = this.waitHandles;
            task = Task.Factory.StartNew(obj =>
            {
                CancellationToken ct = (CancellationToken)obj;
                for (;;)
                {
                    if (ct.IsCancellationRequested)
                    {
                        break;
                    }

                    // Poll
                    pollAction(waitHandles[STEP_COMPLETED_INDEX], waitHandles[ROUND_COMPLETED_INDEX]);
                    if (logger.IsDebugEnabled)
                        logger.Debug("Poll Action Taken.");

                    // Blocks until pollAction or another holder of the events sets one of them,
                    // with no timeout. If both are set, WaitAny returns the lower index, so a step
                    // end is seen before a round end.
                    int waitHandleIndex = WaitHandle.WaitAny(waitHandles);
                    if (waitHandleIndex == ROUND_COMPLETED_INDEX)
                    {
                        // Round completed
                        logger.DebugFormat("Taking a break of {0}ms between pollings", pollTimeMs);
                        waitHandles[ROUND_COMPLETED_INDEX].Reset();
                        roundCompletedAction();

                        Thread.Sleep(pollTimeMs);
                    }
                    else
                    {
                        waitHandles[STEP_COMPLETED_INDEX].Reset();
                    }
                }

                waitHandles[STEP_COMPLETED_INDEX].Close();
                waitHandles[ROUND_COMPLETED_INDEX].Close();

                if (logger.IsDebugEnabled)
                    logger.Debug("Polling Thread stopped.");

            }, cancellationTokenSource.Token, TaskCreationOptions.LongRunning);

        }

        public void stop()
        {
            if (isStopped())
            {
                return;
            }
            cancellationTokenSource.Cancel();

            // A fresh pair is made because the ending loop closes the pair it captured, and the
            // next start needs open events.
            waitHandles = new AutoResetEvent[2] { new AutoResetEvent(false), new AutoResetEvent(false) };

        }

        public bool isStopped()
        {
            // True once the loop task has run to completion, including the empty task made in the
            // constructor.
            return task.IsCompleted;
        }

    }
}
