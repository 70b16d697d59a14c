/*
 * Collects a converter model and polling state for each converter and builds a combined polling
 * state from them. The static Create picks one procedure per connected converter from a list of
 * packages and adds the converters in slot order.
 */
using Melmetix.Core.Model;
using Melmetix.Util;
using System;
using System.Collections.Generic;

namespace Melmetix.Core
{
    public class PowerConversionPollingStateFactory
    {
        private List<Tuple<DCDCConverterModel, ConverterPollingState>> converterStates = new List<Tuple<DCDCConverterModel, ConverterPollingState>>();

        public PowerConversionPollingStateFactory() { }

        public PowerConversionPollingStateFactory(List<Tuple<DCDCConverterModel, ConverterPollingState>> converterStates)
        {
            // The given list is stored, not copied, so Add appends to the caller's list.
            this.converterStates = converterStates;
        }

        public void Add(DCDCConverterModel converter, ConverterPollingState state)
        {
            converterStates.Add(Tuple.Create(converter, state));
        }

        public void Add(DCDCConverterModel converter, PollingProcedure procedure, bool continueAfterRound)
        {
            ConverterPollingState state = new ConverterPollingStateImpl(procedure, continueAfterRound);
            converterStates.Add(Tuple.Create(converter, state));
        }

        /// <summary>
        /// The built state keeps this same list, so later Add calls change it as well.
        /// </summary>
        public PowerConversionPollingState Build() => new PowerConversionPollingStateImpl(converterStates);

        public static PowerConversionPollingState Create(PowerConversionModel model, bool continueAfterRound, List<PollingProcedurePackage> packages, Func<PollingProcedurePackage, PollingProcedure> f)
        {
            Func<int, Tuple<PollingProcedure, bool>> procedures = (int index) =>
            {
                PollingProcedurePackage package = packages[index];
                PollingProcedure procedure = f(package);
                return Tuple.Create(procedure, continueAfterRound);
            };

            return Create(model, procedures);
        }

        private static PowerConversionPollingState Create(PowerConversionModel model, Func<int, Tuple<PollingProcedure, bool>> procedures)
        {
            PowerConversionPollingStateFactory factory = new PowerConversionPollingStateFactory();
            for (int i = 0; i < PowerArchitecture.MAX_DCDC_CONVERTERS; i++)
            {
                if (!model.ConverterAtIndex(i).Converter.Connected)
                {
                    continue;
                }
                DCDCConverterModel converterModel = model.ConverterAtIndex(i);
                // Packages are indexed by position among connected converters, not by slot. With
                // slots 0 and 2 connected, slot 2 uses packages[1], so the list needs one entry
                // per connected converter.
                Tuple<PollingProcedure, bool> procedure = procedures(factory.converterStates.Count);
                factory.Add(converterModel, procedure.Item1, procedure.Item2);
            }
            return factory.Build();
        }
    }
}
