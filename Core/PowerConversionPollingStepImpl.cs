/*
 * Carries everything about one polling step handed out by the polling state: the step itself, its
 * converter model, the step index, and the converter's position in the state's list.
 */
using Melmetix.Core.Model;

namespace Melmetix.Core
{
    public class PowerConversionPollingStepImpl : PowerConversionPollingStep
    {
        private DCDCConverterModel converter;
        /// <summary>
        /// Position in the polling state's converter list as set by
        /// PowerConversionPollingStateImpl.Next, not the hardware slot number.
        /// </summary>
        private int converterIndex;
        private int stepIndex;
        private PollingStep step;

        public PowerConversionPollingStepImpl(DCDCConverterModel converter, int converterIndex, int stepIndex, PollingStep step)
        {
            this.converter = converter;
            this.converterIndex = converterIndex;
            this.stepIndex = stepIndex;
            this.step = step;
        }

        public PollingStep GetStep() => step;
        public DCDCConverterModel GetConverter() => converter;
        public int GetConverterIndex() => converterIndex;
        public int GetStepIndex() => stepIndex;
    }
}
