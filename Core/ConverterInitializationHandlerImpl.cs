/*
 * Stores two callbacks given at construction, a byte callback and a parameterless one, and returns
 * them unchanged from read-only properties. Nothing here invokes them, and null is kept as given.
 */
namespace Melmetix.Core
{
    using System;

    public class ConverterInitializationHandlerImpl : ConverterInitializationHandler
    {
        private Action<byte> onConverterPolled;
        private Action onCompleted;
        
        public ConverterInitializationHandlerImpl(Action<byte> onConverterPolled, Action onCompleted)
        {
            this.onConverterPolled = onConverterPolled;
            this.onCompleted = onCompleted;
        }
        
        public Action<byte> OnConverterPolledHandler
        {
            get
            {
                return onConverterPolled;
            }
        }

        public Action OnCompletedHandler
        {
            get
            {
                return onCompleted;
            }
        }
    }
}
