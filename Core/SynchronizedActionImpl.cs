/*
 * Holds an action type, the action to run and a success-or-failure callback, all set in the
 * constructor and returned unchanged by the getters.
 */
using System;

namespace Melmetix.Core
{
    public class SynchronizedActionImpl : SynchronizedAction
    {
        /// <summary>
        /// Assigned only in the constructor; nothing checks the arguments for null.
        /// </summary>
        private ActionType actionType;
        private Action action;
        private OnSuccessOrFailure onSuccessOrFailure;

        public SynchronizedActionImpl(ActionType actionType, Action action, OnSuccessOrFailure onSuccessOrFailure)
        {
            this.actionType = actionType;
            this.action = action;
            this.onSuccessOrFailure = onSuccessOrFailure;
        }
        public Action getAction()
        {
            return action;
        }

        public ActionType getActionType()
        {
            return actionType;
        }

        public OnSuccessOrFailure getOnSuccessOrFailure()
        {
            return onSuccessOrFailure;
        }
    }
}
