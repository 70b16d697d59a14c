/*
 * Holds the polling state of every converter together with the index of the converter to poll
 * next, and moves through them round-robin. Each change returns a new instance built on a copy of
 * the list, so earlier states stay usable. The index is None once every converter's state has
 * ended, and Next, Converter and StepIndex then return None. Package lists passed in must be
 * aligned with the converter list, since Advanced reads the package at the current converter's
 * index.
 */
using Melmetix.Core.Model;
using Melmetix.Util;
using System;
using System.Collections.Generic;

namespace Melmetix.Core
{
    public class PowerConversionPollingStateImpl : PowerConversionPollingState
    {
        private List<Tuple<DCDCConverterModel, ConverterPollingState>> converterStates;
        /// <summary>
        /// Position in converterStates of the converter being polled; None when no unended
        /// converter is left.
        /// </summary>
        private Option<int> converterIndex;
        private bool isFirst;

        public PowerConversionPollingStateImpl()
        {
            create(new List<Tuple<DCDCConverterModel, ConverterPollingState>>());
        }

        void create(List<Tuple<DCDCConverterModel, ConverterPollingState>> converterStates)
        {
            this.converterStates = converterStates;
            // Starting at 0 with Count-1 as the stop point scans each entry once. With 3 entries
            // where entry 0 has ended, it picks 1; if all have ended, it returns None.
            converterIndex = NextUnendedConverterIndex(converterStates, converterStates.Count - 1, 0);
            isFirst = true;
        }

        public PowerConversionPollingStateImpl(List<Tuple<DCDCConverterModel, ConverterPollingState>> converterStates)
        {
            create(converterStates);
        }

        PowerConversionPollingStateImpl(
            List<Tuple<DCDCConverterModel, ConverterPollingState>> converterStates,
            Option<int> converterIndex,
            bool isFirst
        )
        {
            // create computes an index first, and then the given index and isFirst replace it.
            create(converterStates);
            this.converterIndex = converterIndex;
            this.isFirst = isFirst;
        }

        public PowerConversionPollingState ProcedureReplaced(int converterIndex, PollingProcedure procedure, bool continueAfterRound)
        {
            Tuple<DCDCConverterModel, ConverterPollingState> pair = converterStates[converterIndex];
            ConverterPollingState state = new ConverterPollingStateImpl(procedure, continueAfterRound);
            var r = new List<Tuple<DCDCConverterModel, ConverterPollingState>>(converterStates);
            r[converterIndex] = Tuple.Create(pair.Item1, state);
            // Uses the public constructor, so the current index is searched again from 0 and
            // isFirst becomes true.
            return new PowerConversionPollingStateImpl(r);
        }

        public PowerConversionPollingState Advanced(List<PollingProcedurePackage> procedures)
        {
            Func<ConverterPollingState, DCDCConverterModel, PollingProcedurePackage, ConverterPollingState> advancer =
                (state, converter, package) => state.Advanced();
            return Advanced(procedures, advancer);
        }

        public PowerConversionPollingState Advanced(List<PollingProcedurePackage> procedures, Func<ConverterPollingState, DCDCConverterModel, PollingProcedurePackage, ConverterPollingState> advancer)
        {
            if (converterIndex.isDefined())
            {
                int currentIndex = converterIndex.get();
                Tuple<DCDCConverterModel, ConverterPollingState> currentConverter = converterStates[currentIndex];
                DCDCConverterModel converter = currentConverter.Item1;
                PollingProcedurePackage package = procedures[currentIndex];
                // Only the current converter's state is advanced; the others are kept as they are.
                ConverterPollingState converterState = advancer(currentConverter.Item2, converter, package);
                var r = new List<Tuple<DCDCConverterModel, ConverterPollingState>>(converterStates);
                r[currentIndex] = Tuple.Create(currentConverter.Item1, converterState);

                // Round-robin: with 3 converters and current index 1, the search tries 2, then 0,
                // then 1, and gives None if all have ended.
                int nextIndex = (currentIndex + 1) % converterStates.Count;
                Option<int> nextConverterIndex = NextUnendedConverterIndex(r, currentIndex, nextIndex);
                return new PowerConversionPollingStateImpl(r, nextConverterIndex, false);
            }
            else
            {
                // With no converter left to poll, advancing returns the same instance.
                return this;
            }
        }

        private Option<int> NextUnendedConverterIndex(List<Tuple<DCDCConverterModel, ConverterPollingState>> advanced, int current, int nextTry)
        {
            // Guards the empty list, which would otherwise fail on indexing.
            if (advanced.Count == 0)
            {
                return Op.None<int>();
            }
            if (!advanced[nextTry].Item2.Ended())
            {
                return Op.Some(nextTry);
            } else if (nextTry == current)
            {
                // The search is back at its stop point and everything has ended, so no converter
                // is left.
                return Op.None<int>();
            } else
            {
                return NextUnendedConverterIndex(advanced, current, (nextTry + 1) % advanced.Count);
            }
        }

        public PowerConversionPollingState Reset()
        {
            var newConverterStates = new List<Tuple<DCDCConverterModel, ConverterPollingState>>();
            for (int i = 0; i < converterStates.Count; i++)
            {
                ConverterPollingState updatedState = converterStates[i].Item2.Reset();
                newConverterStates.Add(Tuple.Create(converterStates[i].Item1, updatedState));
            }
            // The reset states start over, searching from index 0 with isFirst set to true.
            return new PowerConversionPollingStateImpl(newConverterStates);
        }

        public Option<PowerConversionPollingStep> Next()
        {
            if (converterIndex.isEmpty())
            {
                return Op.None<PowerConversionPollingStep>();
            }

            int index = converterIndex.get();
            DCDCConverterModel converter = converterStates[index].Item1;
            ConverterPollingState state = converterStates[index].Item2;
            Option<PollingStep> next = state.Next();
            Option<int> stepIndex = state.StepIndex();
            if (next.isDefined())
            {
                // Relies on StepIndex being defined whenever the converter state has a next step.
                var step = new PowerConversionPollingStepImpl(converter, index, stepIndex.get(), next.get());
                return Op.Some<PowerConversionPollingStep>(step);
            } else
            {
                return Op.None<PowerConversionPollingStep>();
            }
        }

        public bool isFirstStep()
        {
            return isFirst;
        }

        public Option<bool> ConverterRoundEnded(int converterIndex)
        {
            if (converterIndex >= 0 && converterIndex < converterStates.Count)
            {
                return Op.Some(converterStates[converterIndex].Item2.RoundCompleted());
            } else
            {
                return Op.None<bool>();
            }
        }

        public bool Ended()
        {
            bool ended = true;
            for (int i = 0; i < converterStates.Count; i++)
            {
                ConverterPollingState state = converterStates[i].Item2;
                // A converter counts as finished when it has ended or has completed its round; an
                // empty list counts as ended.
                bool converterEnded = state.Ended() || state.RoundCompleted();
                ended = ended && converterEnded;
            }
            return ended;
        }

        /// <summary>
        /// Converter and StepIndex come from Next, so they are None whenever Next is, even when an
        /// index is set.
        /// </summary>
        public Option<DCDCConverterModel> Converter() => Next().map(s => s.GetConverter());

        public Option<int> ConverterIndex() => converterIndex;

        public Option<int> StepIndex() => Next().map(s => s.GetStepIndex());

        public Option<ConverterPollingState> GetConverterPollingState(int converterIndex)
        {
            // Only the upper bound is checked, so a negative index throws
            // ArgumentOutOfRangeException.
            if (converterIndex < converterStates.Count)
            {
                return Op.Some(converterStates[converterIndex].Item2);
            } else
            {
                return Op.None<ConverterPollingState>();
            }
        }

        public PowerConversionPollingState UpdatedConverterPollingState(int converterIndex, DCDCConverterModel converter, ConverterPollingState state)
        {
            Tuple<DCDCConverterModel, ConverterPollingState> inputPair = Tuple.Create(converter, state);
            var converterStatesUpdated = new List<Tuple<DCDCConverterModel, ConverterPollingState>>(converterStates);
            converterStatesUpdated[converterIndex] = inputPair;
            // Unlike ProcedureReplaced, this keeps the current index and isFirst.
            return new PowerConversionPollingStateImpl(converterStatesUpdated, this.converterIndex, isFirst);
        }
    }
}
