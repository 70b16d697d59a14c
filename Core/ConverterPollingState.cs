/*
 * Tracks polling progress through a procedure; Advanced, Reset and Changed each return a
 * ConverterPollingState, while Next and StepIndex return Options, so they may have no value.
 */
using Melmetix.Core.Model;
using Melmetix.Util;

namespace Melmetix.Core
{
	public interface ConverterPollingState
	{
		ConverterPollingState Advanced();
		ConverterPollingState Reset();
		ConverterPollingState Changed(PollingProcedure procedure, bool checkingOnline);

		PollingProcedure getProcedure();
		Option<PollingStep> Next();

		bool IsCheckingOnline();
		bool RoundCompleted();
		bool Ended();

		Option<int> StepIndex();
	}
}
