/*
 * Runs actions one after another on the thread pool by chaining each new action onto the task of
 * the previous one. Each action is wrapped so that its exception goes to an error handler, which
 * by default only logs it. Wait blocks until the most recent chained task finishes.
 */
using log4net;
using System;
using System.Threading.Tasks;

namespace Melmetix.Core
{
    public class SynchronizedExecutorImpl : SynchronizedExecutor
    {
        private ILog logger = LogManager.GetLogger(typeof(MainController));

        private Task asyncTask;

        public void Execute(Action action)
        {
            Execute(action, new Action<Exception>((e) => 
            {
                logger.Info("Exception ignored", e);
            }));
        }

        public void Execute(Action action, Action<Exception> errorHandler)
        {
            // The wrapper catches the action's exceptions, so a failing action does not fault the
            // task chain.
            Action safeAction = () => executeWithHandler(action, errorHandler);
            if (isBusy())
            {
                // A ContinueWith continuation with no options runs whether the previous task
                // succeeded or faulted. It also runs if that task finished after isBusy was
                // checked.
                asyncTask = asyncTask.ContinueWith(antecedent => { safeAction(); });
            }
            else
            {
                asyncTask = Task.Factory.StartNew(safeAction);
            }
        }

        private void executeWithHandler(Action action, Action<Exception> errorHandler)
        {
            try
            {
                action();
            }
            catch(Exception e)
            {
                logger.Info("Error going to be handled by a cusotm handler", e);
                errorHandler(e);
            }
        }

        public bool isBusy()
        {
            return asyncTask != null && !asyncTask.IsCompleted;
        }

        public void Wait()
        {
            // Waits only on the latest task, which finishes after all the tasks chained before it.
            if (isBusy())
            {
                asyncTask.Wait();
            }
        }
    }
}
