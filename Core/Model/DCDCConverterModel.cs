using System;
using System.Collections.Generic;
using Melmetix.Util;
using Melmetix.Core.Entity;
using Capgemini.CommonObjectUtils;

namespace Melmetix.Core.Model
{
	/// <summary>
	/// Represents a DCDC Converter for presentation.
	/// </summary>
	public class DCDCConverterModel : IEquatable<DCDCConverterModel>
	{
		/// <summary>
		/// Input power below this threshold counts as zero in Efficiency, so no division by a
		/// near-zero value takes place.
		/// </summary>
		public const double ZERO = 1.0e-10;

		#region private fields
        private DCDCConverter converter;
		private bool expanded; 	// whether or not the device in the GUI is expanded
		private int enableDelayMsA; // delay to turn on the needle A
		private int enableDelayMsB; // delay to turn on the needle B

        private List<DCDCConverterModel> railConverters;
        #endregion

		#region constructor
		/// <summary>
		/// Initializes a new instance of the DCDCConverterModel with un-initialized property values.
		/// </summary>
		public DCDCConverterModel() : this(new DCDCConverter())
		{
		}

		/// <summary>
		/// Initializes a new instance of the DCDCConverterModel which warps around the specified DCDCConverter.
		/// </summary>
		public DCDCConverterModel(DCDCConverter converter, bool expanded=false,
            int enableDelayMsA=0, int enableDelayMsB=0)
		{
            // The model keeps the result of Clone rather than the passed instance. The Converter
            // setter, by contrast, stores whatever it is given as is.
            this.converter = converter.Clone();
			this.expanded = expanded;
			this.enableDelayMsA = enableDelayMsA;
			this.enableDelayMsB = enableDelayMsB;

            // The rail list starts empty and only changes through the RailConverters setter or
            // MergeOutputs.
            railConverters = new List<DCDCConverterModel>();
		}
        #endregion

        #region public methods
        /// <summary>
        /// Reset all monitored data
        /// </summary>
        public void Reset()
        {
            converter.ResetMonitoredData();
        }
		#endregion

		#region properties
		/// <summary>
		/// Gets or sets the converter monitored.
		/// </summary>
		/// <value>
		/// The converter monitored.
		/// </value>
		public DCDCConverter Converter
		{
			get { return this.converter; }
			set { this.converter = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="DCDCConverterModel"/> is expanded in the view.
		/// </summary>
		/// <value><c>true</c> if expanded; otherwise, <c>false</c>.</value>
		public bool Expanded 
		{ 
			get { return this.expanded; }
            set { this.expanded = value; }
		}

		/// <summary>
		/// Power status of needle A
		/// </summary>
		public Option<bool> OutputAEnabled 
        { 
            get {
                // An empty operation mode gives an empty status. Any mode other than IMMEDIATE_OFF
                // or SOFT_OFF reads as enabled.
                return converter.OperationModeA.map(mode => converterOperation2Bool(mode));
            }
            set {
                // None clears the mode, true writes NORMINAL_ON and false writes IMMEDIATE_OFF. A
                // converter read as SOFT_OFF therefore comes back as IMMEDIATE_OFF if its value is
                // written back.
                converter.OperationModeA = value.map(bool2ConverterOperation);
            }
        }

        private bool converterOperation2Bool(ConverterOperation mode)
        {
            // Both off modes map to false and every other mode maps to true, so this conversion is
            // not the exact inverse of bool2ConverterOperation.
            return (mode != ConverterOperation.IMMEDIATE_OFF) && (mode != ConverterOperation.SOFT_OFF);
        }

        private ConverterOperation bool2ConverterOperation(bool enabled)
        {
            return enabled ? ConverterOperation.NORMINAL_ON : ConverterOperation.IMMEDIATE_OFF;
        }

		/// <summary>
		/// Power status of needle B
		/// </summary>
		public Option<bool> OutputBEnabled 
        {
            get
            {
                return converter.OperationModeB.map(mode => converterOperation2Bool(mode));
            }
            set
            {
                converter.OperationModeB = value.map(bool2ConverterOperation);
            }
        }

        /// <summary>
        /// Whether Output A is only controlled by PIN control
        /// </summary>
        public Option<bool> EnableOutputAByPinOnly
        {
            get
            {
                return converter.OnOffConfigA.map(c => onOffConfig2Bool(c));
            }
            set
            {
                converter.OnOffConfigA = value.map(pinOnly => bool2OnOffConfig(pinOnly));
            }
        }

        private bool onOffConfig2Bool(OnOffConfig config)
        {
            // Any control other than PIN_ONLY reads as false.
            return config.Control == OnOffControl.PIN_ONLY;
        }


        private OnOffConfig bool2OnOffConfig(bool pinOnly)
        {
            // false always writes COMMAND_ONLY, so any other control setting read as false is
            // replaced by COMMAND_ONLY on write-back.
            if (pinOnly)
            {
                return new OnOffConfig(OnOffControl.PIN_ONLY);
            }
            else
            {
                return new OnOffConfig(OnOffControl.COMMAND_ONLY);
            }
        }

        /// <summary>
        /// Whether Output B is only controlled by PIN control
        /// </summary>
        public Option<bool> EnableOutputBByPinOnly 
        {
            get
            {
                return converter.OnOffConfigB.map(c => onOffConfig2Bool(c));
            }
            set
            {
                converter.OnOffConfigB = value.map(pinOnly => bool2OnOffConfig(pinOnly));
            }
        }

		/// <summary>
		/// Delay while turning on needle A
		/// </summary>
		public int EnableDelayMsA 
		{
			get { return this.enableDelayMsA; }
			set { this.enableDelayMsA = value;}
			}

		/// <summary>
		/// Delay while turning on needle B
		/// </summary>
		public int EnableDelayMsB 
		{ 
			get { return this.enableDelayMsB; } 
			set {this.enableDelayMsB = value;}
		}

		/// <summary>
		/// Gets the power output.
		/// </summary>
		public Option<double> OutputPower 
		{ 
            get
            {
                var converter = Converter;
				// A MERGED converter reports no output power of its own, and TotalOutputPower
				// skips it as well.
				if (converter.OutputType == OutputType.MERGED)
				{
					return Op.None<double>();
				}
				// A missing side counts as 0, so A = 12.5 W with B empty gives 12.5 W. Only when
				// both sides are empty is the result None.
				if (converter.OutputA.Power.isEmpty() && converter.OutputB.Power.isEmpty())
				{
					return Op.None<double>();
				}
				return Op.Some(converter.OutputA.Power.getOrElse(0) + converter.OutputB.Power.getOrElse(0));
			}
		}
        
		/// <summary>
		/// Gets the efficiency.
		/// </summary>
		public Option<double> Efficiency 
		{ 
            get
            {
                DCDCConverter converter = Converter;
                Option<double> outPower = OutputPower;
                Option<double> inPower = converter.Input.Power;

                if (inPower.isEmpty() || outPower.isEmpty())
                {
                    //cannot calculate Efficiency...so return none
                    return Option<double>.None();
                }

                // A negative input power also falls below ZERO and gives None. Otherwise the
                // result is a ratio, not a percent: 45 W out of 50 W in gives 0.9.
                if (inPower.get() < ZERO)
                {
                    //input power is "zero", avoid division by zero exceptions
                    return Option<double>.None();
                }
                else
                {
                    return Option<double>.Some((outPower.get() / inPower.get()));
                }
            }
		}

		/// <summary>
		/// Gets the dissipation.
		/// </summary>
		public Option<double> Dissipation 
		{ 
            get
            {
                DCDCConverter converter = Converter;
                Option<double> outPower = OutputPower;
                Option<double> inPower = converter.Input.Power;

                //return values as Option<double>
                if (inPower.isEmpty() || outPower.isEmpty())
                {
                    //cannot calculate Dissipation...so return none
                    return Option<double>.None();
                }
                else
                {
                    // There is no zero guard here because nothing is divided. If the output
                    // exceeds the input the result is negative: 50 W in and 45 W out gives 5 W,
                    // while 45 W in and 50 W out gives -5 W.
                    return Option<double>.Some((inPower.get() - outPower.get()));
                }
            }
		}

        /// <summary>
        /// Gets the combined (Online, Expanded and Connected) status
        /// </summary>
        public ConverterStatus.Status DisplayStatus
        {
            get
            {
                return ConverterStatus.@get(converter.Online, expanded, converter.Connected);
            }
        }
        #endregion

        #region 2-Phase
        /// <summary>
        /// Gets all converters in the same rail as this converter.
        /// </summary>
        public List<DCDCConverterModel> RailConverters
        {
            get
            {
                return railConverters;
            }
            set
            {
                // The setter filters the given list instead of storing it. The result is empty
                // unless this converter is a master with a defined phase whose rail has
                // PhasesInRail above 0.
                railConverters = FindRailConverters(value);
            }
        }

        /// <summary>
        /// Gets the rail phase number this converter belongs to;
        /// </summary>
        public Option<RailPhase> RailPhase
        {
            get
            {
                return converter.PhaseA;
            }
        }

        private List<DCDCConverterModel> FindRailConverters(List<DCDCConverterModel> converters)
        {
            if (hasSlave())
            {
                return FindRailConverters(converters, RailPhase);
            }
            return new List<DCDCConverterModel>();
        }

        private bool hasSlave()
        {
            return converter.IsMaster && RailPhase.isDefined() && RailPhase.get().Rail.PhasesInRail > 0;
        }

        private List<DCDCConverterModel> FindRailConverters(List<DCDCConverterModel> converters, Option<RailPhase> railPhase)
        {
            List<DCDCConverterModel> list = new List<DCDCConverterModel>();
            foreach (DCDCConverterModel c in converters)
            {
                // This model is always included, even if its own phase would not match. c == this
                // is a reference comparison because the class does not overload ==.
                if (c == this || belongsToRail(c, railPhase))
                {
                    list.Add(c);
                }
            }
            return list;
        }

        private bool belongsToRail(DCDCConverterModel c, Option<RailPhase> railPhase)
        {
            Option<RailPhase> phase = c.RailPhase;
            // The result is false when either phase is empty. Only the Rail is compared, not the
            // phase, so every phase of the same rail matches.
            Option<bool> rv = phase.flatMap(x=>   // x is from c.RailPhase
                railPhase.map(y=>                   // y is from the given railPhase
                    x.Rail.Equals(y.Rail)));
            return rv.getOrElse(false);
        }

        /// <summary>
        /// Update this converter's output currents and limits from its RailConverters.
        /// </summary>
        public void MergeOutputs()
        {
            // On a two-phase rail the list is reduced to this model alone, so the merge folds only
            // this converter's own A and B. The reset runs before the OutputType check, so it
            // happens even when no merge follows.
            SetupOnlyRailConverterIf2PhaseRail();

            if (converter.OutputType == OutputType.ONE)
            {
                mergeRailOutputs();
            }
        }

        private void SetupOnlyRailConverterIf2PhaseRail()
        {
            Option<RailPhase> phase = RailPhase;
            if (phase.isDefined() && phase.get().Rail.isTwoPhase())
            {
                railConverters = new List<DCDCConverterModel>();
                railConverters.Add(this);
            }
        }

        private void mergeRailOutputs()
        {
            // Each member's B current is folded into A and added to the total, then the member's A
            // is zeroed. This converter's A is written last, so its own zeroing inside the loop is
            // overwritten. Example: this has A=2 and B=1, another member has A=3 and B=0.
            // Afterwards the other member has A=0 and this one has A=6. One empty current makes
            // the whole total None.
            int count = railConverters.Count;
            Option<double> total = Op.Some(0.0);
            for (int i = 0; i < count; i++)
            {
                DCDCConverterModel member = railConverters[i];
                member.mergeOutputCurrent();
                total = accumulateTotal(total, member);
                member.converter.OutputA.Current = Op.Some(0.0);
            }

            converter.OutputA.Current = total;
        }

        private void mergeOutputCurrent()
        {
            converter.OutputA.Current = add(converter.OutputA.Current, converter.OutputB.Current);
            // B is zeroed so that a repeated merge does not add it to A a second time.
            converter.OutputB.Current = Option<double>.Some(0.0);
        }

        private Option<double> add(Option<double> op1, Option<double> op2)
        {
            // The result is None if either operand is None. Otherwise it is the plain sum.
            return op1.flatMap(x=> op2.map(y=> x + y));
        }

        private Option<double> accumulateTotal(Option<double> subtotal, DCDCConverterModel railMember)
        {
            return add(subtotal, railMember.converter.OutputA.Current);
        }
        #endregion

        #region implement IEquatable<DCDCConverterModel>
        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns>a copy of this model</returns>
        public DCDCConverterModel Clone()
        {
            // The rail list is not carried over, so the clone starts with an empty RailConverters.
            return new DCDCConverterModel(converter, expanded, enableDelayMsA, enableDelayMsB);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as DCDCConverterModel);
        }

        public bool Equals(DCDCConverterModel other)
        {
            if (other == null)
            {
                return false;
            }
            // railConverters takes no part in equality. GetHashCode uses the same four fields, so
            // equal models hash alike.
            return new EqualsBuilder()
                .Append(converter, other.converter, (c1, c2) => c1.Equals(c2))
                .Append(expanded, other.expanded)
                .Append(enableDelayMsA, other.enableDelayMsA)
                .Append(enableDelayMsB, other.enableDelayMsB)
                .IsEquals;
        }

        public override int GetHashCode()
        {
            int rv = new HashCodeBuilder()
                .Append(this.converter)
                .Append(this.expanded)
                .Append(this.enableDelayMsA)
                .Append(this.enableDelayMsB)
                .GetHashCode();
            return rv;
        }
        #endregion

        public override string ToString()
        {
            ToStringBuilder sb = new ToStringBuilder(this)
                .Append("converter", converter)
                .Append("expanded", expanded)
                .Append("EnableDelayMsA", enableDelayMsA)
                .Append("EnableDelayMsB", enableDelayMsB);
            return sb.ToString();
        }
	}
}
