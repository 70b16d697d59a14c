using System;
using System.Collections.Generic;
using Melmetix.Core.Entity;
using Melmetix.Util;

namespace Melmetix.Core
{
    /// <summary>
    /// Represents the procedure when the extra voltage converter
    /// is turned on, according to how many phases and Vout of the target rail.
    /// </summary>
    public class ExtraConverterSetterProcedure
    {
        private int slaveCount;
        private double vout;

        /// <summary>
        /// Creates a new instance.
        /// </summary>
        /// <param name="slaveCount">0, 1, 2, or 3. 0 means no extra converter.</param>
        /// <param name="vout">Should be 0.8, 1.5, or 2.5.</param>
        public ExtraConverterSetterProcedure(int slaveCount, double vout)
        {
            this.slaveCount = slaveCount;
            this.vout = vout;
        }

        /// <summary>
        /// Gets the steps that set the multi-phase ramp gain on the target;
        /// empty when there is no extra converter.
        /// </summary>
        /// <param name="target">converter to configure</param>
        /// <param name="pmbus">bus service used to send the commands</param>
        /// <param name="onError">action taken when a command fails</param>
        /// <returns>the steps to run in order</returns>
        public List<Func<Option<object>>> getProcedure(PMBusTarget target, PMBusService pmbus, OnErrorAction onError)
        {
            // No extra converter means an empty list, so no command is sent. Any other count gets
            // the same steps, because the gain depends only on vout.
            if (slaveCount == 0) {
                return new List<Func<Option<object>>>();
            } else {
                return getMultiPhaseProcedure(getMultiPhaseGain(), target, pmbus, onError);
            }
        }

        private byte getMultiPhaseGain()
        {
            // For example, 0.8 and 1.5 V give 3, 1.8 through 2.5 V inclusive give 7, and anything
            // above 2.5 V gives 15.
            if (vout < 1.8) {
                return 3;
            } else if (vout <= 2.5) {
                return 7;
            } else {
                return 15;
            }
        }

        private List<Func<Option<object>>> getMultiPhaseProcedure(byte multiPhaseGain,
            PMBusTarget target, PMBusService pmbus, OnErrorAction onError)
        {

            // The steps are deferred and run in list order. The PMBus PAGE selection must come
            // first, so that the gain write applies to the target's page.
            return new List<Func<Option<object>>>
            {
                () => pmbus.SelectPage(target, onError),
                () => (pmbus.writeAndVerifyByReadBack(target, onError, CommandWord.MULTI_PHASE_RAMP_GAIN,
                                                 multiPhaseGain, null)).upcast<byte, object>(),
            };
        }
    }
}
