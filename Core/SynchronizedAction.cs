/*
 * Bundles an action with its type and a success-or-failure callback.
 */
using System;

namespace Melmetix.Core
{
    public interface SynchronizedAction
    {
        ActionType getActionType();

        Action getAction();

        OnSuccessOrFailure getOnSuccessOrFailure();
    }
}
