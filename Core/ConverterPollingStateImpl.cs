/*
 * Tracks progress through the steps of a polling procedure. Each state is read-only: Advanced,
 * Reset and Changed either return this instance unchanged or build a new one. Next yields the step
 * at the current index, or none once the index is empty. With checkingOnline set, the index wraps
 * from the last step back to 0, so the state never ends. Without it, the index becomes empty after
 * the last step and Ended turns true. completedRounds counts passes over the last step plus
 * procedure changes, and RoundCompleted reports whether there has been at least one.
 */
using System;
using System.Linq;

using Melmetix.Util;

namespace Melmetix.Core
{
	public class ConverterPollingStateImpl : ConverterPollingState
	{
		private PollingProcedure procedure;
		/// <summary>
		/// Empty when no step is left: either the procedure has no steps, or the last step was
		/// passed while not checking online.
		/// </summary>
		private Option<int> stepIndex;
		
		/// <summary>
		/// Increased each time the last step is passed and each time Changed swaps the procedure;
		/// only Reset puts it back to 0.
		/// </summary>
		private int completedRounds;
		
		private bool checkingOnline;
		public ConverterPollingStateImpl() : this(new PollingProcedureImpl(), false)
		{
		}
		public ConverterPollingStateImpl(PollingProcedure procedure, bool checkingOnline)
		{
			this.procedure = procedure;
			this.stepIndex = initStepIndex(procedure);
			this.completedRounds = 0;
			this.checkingOnline = checkingOnline;
		}
		
		/// <summary>
		/// A procedure with Count 0 or less starts with no index, so Next gives none and Advanced
		/// returns the same instance.
		/// </summary>
		private Option<int> initStepIndex(PollingProcedure procedure)
		{
			if (procedure.Count <= 0)
			{
				return Op.None<int>();
			}
			
			return Op.Some<int>(0);
		}
		private ConverterPollingStateImpl(PollingProcedure procedure, Option<int> stepIndex, int completedRounds, bool checkingOnline)
		{
			this.procedure = procedure;
			this.stepIndex = stepIndex;
			this.completedRounds = completedRounds;
			this.checkingOnline = checkingOnline;
		}
		/// <summary>
		/// Once the index is empty this is a no-op, so calling it after the end leaves the state as
		/// it is.
		/// </summary>
		public ConverterPollingState Advanced()
		{
			if (stepIndex.isDefined())
			{
				return this.advanced(stepIndex.get());
			}
			
			return this;
		}
		
		private ConverterPollingState advanced(int stepIndex)
		{
			bool completed = this.roundCompleted(stepIndex);
			// With Count 3, advancing from index 2 adds one round, while advancing from index 0 or
			// 1 keeps the count.
			int newRounds = completed ? completedRounds + 1 : completedRounds;
			Option<int> nextStep = this.advancedNextStep(stepIndex);
			return new ConverterPollingStateImpl(procedure, nextStep, newRounds, checkingOnline);
		}
		/// <summary>
		/// With Count 3 the index goes 0 to 1, then 1 to 2, and from 2 back to 0 when checking
		/// online, otherwise to none.
		/// </summary>
		private Option<int> advancedNextStep(int stepIndex)
		{
			//move next step if not last step
			if (stepIndex < procedure.Count - 1)
			{
				return Op.Some<int>(stepIndex + 1);
			}
			
			//reset index if polling check online
			if (checkingOnline)
			{
				return Op.Some<int>(0);
			}
			
			//end
			return Op.None<int>();
		}
		
		private bool roundCompleted(int stepIndex)
		{
			// Count - 1 is the last valid index; an empty procedure never reaches here because its
			// index is none.
			return stepIndex >= procedure.Count - 1;
		}
		
		public ConverterPollingState Reset()
		{
			// Keeps the procedure and the online flag, but restarts at the first step with the
			// round count back at 0.
			return new ConverterPollingStateImpl(procedure, checkingOnline);
		}
		
		public ConverterPollingState Changed(PollingProcedure procedure, bool checkingOnline)
		{
			// Switching procedures counts as a completed round, so RoundCompleted is true right
			// after a change even if no step was polled.
			return new ConverterPollingStateImpl(procedure, this.initStepIndex(procedure), completedRounds + 1, checkingOnline);
		}
		
		public PollingProcedure getProcedure()
		{
			return this.procedure;
		}
		public Option<PollingStep> Next()
		{
			return this.stepIndex.map<PollingStep>(i => procedure.Step(i));
		}
		public bool IsCheckingOnline()
		{
			return checkingOnline;
		}
		public bool RoundCompleted()
		{
			return completedRounds > 0;
		}
		public bool Ended()
		{
			// Checking online never ends, even for an empty procedure whose Next is always none.
			if (checkingOnline)
			{
				return false;
			}
			
			return stepIndex.isEmpty();
		}
		public Option<int> StepIndex()
		{
			return stepIndex;
		}		
	}
}
