/*
 * Runs a delegate once at construction and records either its return value or the exception it
 * threw, so callers inspect Succeeded, Result and Error instead of catching. Retry reruns the same
 * delegate into a new instance, leaving this one unchanged.
 */
using System;

namespace Melmetix.Util
{
    /// <summary>
    /// Success or Failure
    /// </summary>
    public class SuccessOrFailure
    {
        public SuccessOrFailure(Func<object> func)
        {
            this.func = func;
            this.isSucceeded = false;
            Execute();
        }

        private void Execute()
        {
            try
            {
                this.result = func();
                this.isSucceeded = true;
            }
            catch (Exception e)
            {
                // Any Exception is captured here; Result stays null on failure, and Error stays
                // null on success.
                this.error = e;
                this.isSucceeded = false;
            }
        }

        public SuccessOrFailure Retry() {
            return new SuccessOrFailure(func);
        }

        private Func<object> func;

        private object result;
        private Exception error;

        private bool isSucceeded;

        public bool Succeeded
        {
            get { return isSucceeded; }
        }

        public object Result
        {
            get{ return this.result; }
        }

        public Exception Error
        {
            get { return this.error; }
        }
    }
}
