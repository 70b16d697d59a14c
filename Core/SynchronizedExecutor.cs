/*
 * Executes actions, optionally with an exception handler, and offers Wait and isBusy.
 */
using System;

namespace Melmetix.Core
{
    public interface SynchronizedExecutor
    {
        void Execute(Action action);

        void Execute(Action action, Action<Exception> errorHandler);

        void Wait();

        bool isBusy();
    }
}
