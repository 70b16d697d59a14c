/*
 * Wraps a callback that receives an error. NULL ignores the error, and the parameterless
 * constructor reuses NULL's empty callback.
 */
using Melmetix.Core.Exceptions;
using System;

namespace Melmetix.Core
{
    public class OnErrorAction
    {
        public static readonly OnErrorAction NULL = new OnErrorAction(error => { });

        private Action<LGA80DException> action;

        public OnErrorAction() => action = NULL.action;

        public OnErrorAction(Action<LGA80DException> action)
        {
            this.action = action;
        }

        public void Execute(LGA80DException error) => action(error);
    }
}
