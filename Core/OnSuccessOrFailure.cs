/*
 * Wraps a callback for a success-or-failure result. isNull compares by reference, so it is true
 * only for the shared NULL instance, not for other no-op instances.
 */
using Melmetix.Util;
using System;

namespace Melmetix.Core
{
    public class OnSuccessOrFailure
    {
        public static readonly OnSuccessOrFailure NULL = new OnSuccessOrFailure();

        private Action<SuccessOrFailure> action;

        public OnSuccessOrFailure() : this(result => { }) { }

        public OnSuccessOrFailure(Action<SuccessOrFailure> action) => this.action = action;

        public void Execute(SuccessOrFailure result) => action(result);

        public bool isNull() => this == NULL;
    }
}
