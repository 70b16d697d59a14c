/*
 * Checks rules of the core services and entities: how a failed step is reported, Equals against
 * null, other types and a changed field, the ordering of converters, and the empty result when
 * nothing is selected.
 */
using System;
using System.Collections.Generic;
using Melmetix.Core;
using Melmetix.Core.Entity;
using Melmetix.Util;
using Xunit;

namespace Melmetix.Tests
{
    public class RuleTests
    {
        [Fact]
        public void AFailedStepIsReportedAsTheOnlyOutcome()
        {
            var service = new PMBusServiceImpl(new PMBusAdapterBuilder().WithPMBus(new PMBusI2CWrapperImpl()).WithRetryCount(1).Build());
            var outcomes = new List<bool>();
            // The only step returns None, and with retry count 1 the callback must still be called
            // just once, with a failure.
            service.Execute(PMBusTarget.create(0x20), new List<Func<Option<object>>> { () => Option<object>.None() },
                OnErrorAction.NULL, new OnSuccessOrFailure(result => outcomes.Add(result.Succeeded)));
            Assert.Equal(new[] { false }, outcomes);
        }

        [Fact]
        public void EntitiesAreUnequalToNullAndToOtherTypes()
        {
            Rail rail = Rail.create1PhaseRail(0);
            Assert.False(new RailMaster(rail, 0x20).Equals(null));
            Assert.False(new RailMaster(rail, 0x20).Equals(rail));
            Assert.False(new RailPhase(rail, 0).Equals(null));
            Assert.False(DCDCConverterFactory.create1PhaseConverter(0x20, 0, 1).Equals(null));
            Assert.False(DCDCConverterFactory.create1PhaseConverter(0x20, 0, 1).Equals(rail));
        }

        [Fact]
        public void ConvertersThatDifferInPeakOvercurrentAreUnequal()
        {
            DCDCConverter converter = DCDCConverterFactory.create1PhaseConverter(0x20, 0, 1);
            // The clone differs from the original only in the peak overcurrent level, so the
            // inequality shows that Equals compares that field.
            DCDCConverter changed = converter.Clone();
            changed.SettingFaultLevelPeakOCPA = Op.Some(40.0);
            Assert.False(converter.Equals(changed));
        }

        [Fact]
        public void UnconnectedConvertersCompareTheSameEitherWay()
        {
            var comparer = new DCDCConverterComparer(new List<RailMaster>());
            var first = new DCDCConverter { SlaveAddress = Op.Some((byte)0x20) };
            var second = new DCDCConverter { SlaveAddress = Op.Some((byte)0x21) };
            // Comparing in both orders must give opposite signs, and a connected converter must
            // sort before an unconnected one.
            Assert.Equal(-Math.Sign(comparer.Compare(first, second)), Math.Sign(comparer.Compare(second, first)));
            Assert.True(comparer.Compare(DCDCConverterFactory.createConnectedConverter(0x22), first) < 0);
        }

        [Fact]
        public void NoSelectionGivesNoConverterConfiguration()
        {
            var helper = new PowerArchitectureConfigurationEditHelper(new PowerArchitectureConfiguration());
            // Index -1 stands for no selection, and both the indexer and SlaveAddress must give an
            // empty option for it rather than throw.
            Assert.True(helper[-1].isEmpty());
            Assert.True(helper.SlaveAddress(-1).isEmpty());
        }
    }
}
