/*
 * Checks the order in which polling visits converters and steps. Procedures are built from empty
 * PollingStepImpl steps, and the next position is read as "converter:step", or "end" when none is
 * left. A further test checks that a stopped PollingThread can be started again.
 */
using System.Collections.Generic;
using System.Threading;
using Melmetix.Core;
using Melmetix.Core.Model;
using Xunit;

namespace Melmetix.Tests
{
    public class PollingStateTests
    {
        private static PollingProcedure Steps(int count)
        {
            var steps = new List<PollingStep>();
            for (int i = 0; i < count; i++)
            {
                steps.Add(new PollingStepImpl());
            }
            return new PollingProcedureImpl(steps);
        }

        private static string Position(PowerConversionPollingState state)
        {
            return state.Next().map(s => s.GetConverterIndex() + ":" + s.GetStepIndex()).getOrElse("end");
        }

        [Fact]
        public void AdvanceTakesConvertersInTurnAndSkipsThoseThatEnded()
        {
            var factory = new PowerConversionPollingStateFactory();
            factory.Add(new DCDCConverterModel(), Steps(1), false);
            factory.Add(new DCDCConverterModel(), Steps(3), false);
            PowerConversionPollingState state = factory.Build();
            var packages = new List<PollingProcedurePackage> { new PollingProcedurePackage(), new PollingProcedurePackage() };

            var seen = new List<string>();
            // Converter 0 has one step and converter 1 has three, so after 0:0 converter 0 has
            // ended and the remaining turns go to converter 1; the bound of 6 only caps the loop.
            for (int i = 0; i < 6 && !state.Ended(); i++)
            {
                seen.Add(Position(state));
                state = state.Advanced(packages);
            }
            Assert.Equal(new[] { "0:0", "1:0", "1:1", "1:2" }, seen);
            Assert.Equal("end", Position(state));
        }

        [Fact]
        public void CheckingOnlineRestartsTheProcedureAfterEachRound()
        {
            var factory = new PowerConversionPollingStateFactory();
            factory.Add(new DCDCConverterModel(), Steps(2), true);
            // With online checking on, two advances finish the two-step procedure; the next
            // position wraps to 0:0 and the round is marked ended, instead of the state ending.
            PowerConversionPollingState state = factory.Build().Advanced(new List<PollingProcedurePackage> { new PollingProcedurePackage() });
            state = state.Advanced(new List<PollingProcedurePackage> { new PollingProcedurePackage() });
            Assert.Equal("0:0", Position(state));
            Assert.True(state.ConverterRoundEnded(0).get());
        }

        [Fact]
        public void ConnectedConvertersArePolledPastADisconnectedOne()
        {
            var model = new PowerConversionModel();
            // Only index 1 is marked connected, so polling must start there; getOrElse(null) makes
            // a missing converter fail Assert.Same.
            model.ConverterAtIndex(1).Converter.Connected = true;
            PowerConversionPollingState state = new PowerConversionPollingServiceImpl()
                .StartPollFull(model, new List<PollingProcedurePackage> { new PollingProcedurePackage() });
            Assert.Same(model.ConverterAtIndex(1), state.Converter().getOrElse(null));
        }

        [Fact]
        public void PollingStartsAgainAfterItWasStopped()
        {
            var thread = new PollingThread(1);
            thread.start((step, round) => round.Set(), () => { });
            thread.stop();
            var polled = new ManualResetEvent(false);
            // The second start must run its callback within 5 s, which shows that stop left the
            // thread able to start again.
            thread.start((step, round) => round.Set(), () => polled.Set());
            Assert.True(polled.WaitOne(5000));
            thread.stop();
        }
    }
}
