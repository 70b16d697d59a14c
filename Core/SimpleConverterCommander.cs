using Melmetix.Core.Exceptions;
using Melmetix.Core.Model;
using Melmetix.Util;
using Melmetix.Core.Entity;

namespace Melmetix.Core
{
    /// <summary>
    /// An extremely simple converter commander for various operations.
    /// More complex ones should use their own commanders.
    /// </summary>
    public interface SimpleConverterCommander
    {
        /// <summary>
        /// Both operations take the same converter model, PMBus service and callback pair, so a
        /// caller can issue either one the same way.
        /// </summary>
        void Restore(DCDCConverterModel model, PMBusService pmbus, OnErrorAction onError, OnSuccessOrFailure onSuccessOrFailure);

        void ResetFault(DCDCConverterModel model, PMBusService pmbus, OnErrorAction onError, OnSuccessOrFailure onSuccessOrFailure);
    }
}
