using Melmetix.Core.Entity;
using Melmetix.Util;
using System;
using System.Linq;

namespace Melmetix.Core.Model
{
    /// <summary>
    /// A set of 4 DC-DC converters organized as power architecture
    /// </summary>
    public class PowerConversionModel : IEquatable<PowerConversionModel> 
    {
        /// <summary>
        /// The ENABLE_ALLOWED
        /// </summary>
        public const string ENABLE_ALLOWED = "Enable";

        /// <summary>
        /// The DISABLE_ALLOWED
        /// </summary>
        public const string DISABLE_ALLOWED = "Disable";

        private PowerArchitecture powerArchitecture;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <remarks>All four converter are created but not initialized</remarks>
        public PowerConversionModel()
        {
            powerArchitecture = new PowerArchitecture();
            // Converter 0 starts expanded so the view opens on the first slot. The other
            // constructor keeps whatever Expanded flags the given architecture holds.
            DCDCConverter0.Expanded = true;
        }

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="powerArchitecture">The power architecture</param>
		public PowerConversionModel(PowerArchitecture powerArchitecture) 
		{
            // The model keeps the result of Clone, not the argument. Clone() relies on this by
            // passing its own architecture here.
            this.powerArchitecture = powerArchitecture.Clone();
		}

        /// <summary>
        /// The first DC-DC converter
        /// </summary>
        public DCDCConverterModel DCDCConverter0
        {
            // Indexes 0-3 assume DCDCConverters holds at least four entries. An index past the end
            // throws from the list indexer.
            get { return powerArchitecture.DCDCConverters[0]; }
            set { powerArchitecture.DCDCConverters[0] = value; }
        }

        /// <summary>
        /// The second DC-DC converter
        /// </summary>
        public DCDCConverterModel DCDCConverter1
        {
            get { return powerArchitecture.DCDCConverters[1]; }
            set { powerArchitecture.DCDCConverters[1] = value; }
        }

        /// <summary>
        /// The third DC-DC converter
        /// </summary>
        public DCDCConverterModel DCDCConverter2
        {
            get { return powerArchitecture.DCDCConverters[2]; }
            set { powerArchitecture.DCDCConverters[2] = value; }
        }

        /// <summary>
        /// The fourth DC-DC converter
        /// </summary>
        public DCDCConverterModel DCDCConverter3
        {
            get { return powerArchitecture.DCDCConverters[3]; }
            set { powerArchitecture.DCDCConverters[3] = value; }
        }

        /// <summary>
        /// Get a DC-DC converter by index
        /// </summary>
        /// <param name="index">The converter index, in the range of 0 - 3 inclusive</param>
        /// <returns>The DC-DC converter</returns>
        public DCDCConverterModel ConverterAtIndex(int index)
        {
            return powerArchitecture.DCDCConverters[index];
        }
        /// <summary>
        /// Sets a new DC-DC converter by index
        /// </summary>
        /// <param name="converter">The new converter</param>
        /// <param name="index">The converter index, in the range of 0 - 3 inclusive</param>
        public void SetConverterAtIndex(DCDCConverterModel converter, int index)
        {
            powerArchitecture.DCDCConverters[index] = converter;
        }

        /// <summary>
        /// Gets the converter at the given address
        /// </summary>
        /// <param name="slaveAddress">The slave address</param>
        /// <returns>A DCDC converter instance at the given address</returns>
        public Option<DCDCConverterModel> ConverterAtAddress(byte slaveAddress)
        {
            Option<byte> address = Option<byte>.Some(slaveAddress);
            // The address is wrapped as Option<byte> to compare against SlaveAddress, which is
            // itself an Option. The first match in list order wins.
            DCDCConverterModel converter = powerArchitecture.DCDCConverters.Find(model => model.Converter.SlaveAddress.Equals(address));

            if (converter != null)
            {
                return Option<DCDCConverterModel>.Some(converter);
            }
            return Option<DCDCConverterModel>.None();
        }

        /// <summary>
        /// Get the expanded DC-DC converter
        /// </summary>
        public DCDCConverterModel ExpandedConverter
        {
            get { return ConverterAtIndex(ExpandedConverterIndex); }
        }

        /// <summary>
        /// Get the index of the expanded DC-DC converter
        /// </summary>
        public int ExpandedConverterIndex
        {
            get
            {
                // If no converter is expanded the result is 0. If several are expanded the lowest
                // index wins.
                int index = 0;
                for (int i = 0; i < PowerArchitecture.MAX_DCDC_CONVERTERS; i++)
                {
                    if (ConverterAtIndex(i).Expanded)
                    {
                        index = i;
                        break;
                    }
                }
                return index;
            }
        }

        /// <summary>
        /// Find the converter with given index and expand it
        /// </summary>
        /// <param name="converterIndex">The converter index to expand</param>
        public void ExpandConverterWithIndex(int converterIndex)
        {
            // The current index is read before any flag changes. When converterIndex is already
            // expanded, false is set and then true, so it stays expanded. Swapping the two
            // assignments would collapse it.
            DCDCConverterModel expandedConverter = ConverterAtIndex(ExpandedConverterIndex);
            DCDCConverterModel toExpandConverter = ConverterAtIndex(converterIndex);

            expandedConverter.Expanded = false;
            toExpandConverter.Expanded = true;
        }

        /// <summary>
        /// Handles the detection of a new DDC converter at the given MFR id and slave address
        /// </summary>
        /// <param name="slaveAddress">The slave address</param>
        /// <returns>The index of the newly detected converter</returns>
        public int ConnectedConverterDetected(byte slaveAddress)
        {
            int converterIndex = FindFirstUnconnectedConverter();
            ConverterAtIndex(converterIndex).Converter.SlaveAddress = Option<byte>.Some(slaveAddress);
            return converterIndex;
        }

        private int FindFirstUnconnectedConverter()
        {
            // The loop stops before the last slot. When slots 0-2 all have an address, slot 3 is
            // returned and its address is overwritten whether or not it already had one.
            int converterIndex = PowerArchitecture.MAX_DCDC_CONVERTERS - 1;
            for (int i = 0; i < converterIndex; i++)
            {
                if (ConverterAtIndex(i).Converter.SlaveAddress.isEmpty())
                {
                    converterIndex = i;
                    break;
                }
            }

            return converterIndex;
        }

        /// <summary>
        /// Checks whether all the connected converters are online or not
        /// </summary>
        /// <returns>true if all online, false if at least one offline</returns>
        public bool Online
        {
            get
            {
                // Unconnected converters are ignored, so with nothing connected the result is
                // true.
                bool isOnline = true;
                for (int i = 0; i < PowerArchitecture.MAX_DCDC_CONVERTERS; i++)
                {
                    DCDCConverterModel model = powerArchitecture.DCDCConverters[i];
                    DCDCConverter converter = model.Converter;
                    if (converter.Connected && !converter.Online)
                    {
                        isOnline = false;
                        break;
                    }
                }
                return isOnline;
            }
        }

        /// <summary>
        /// Returns the power conversion status as an <c>Option&lt;PowerConversionStatus&gt;</c>. The status is the overall
        /// status of all connected converters determined as follows.
        /// <ul>
        ///     <li> if all masters are enabled then <c>PowerConversionStatus.Enabled</c></li>
        ///     <li> if all masters are disabled then <c>PowerConversionStatus.Disabled</c></li>
        ///     <li> if masters have mixed state then <c>PowerConversionStatus.Partially_Enabled</c></li>
        /// </ul>
        /// unless no converter is connected, in which case it is <c>none</c>. 
        /// </summary>
        public Option<PowerConversionStatus> Status
        {
            get
            {
                bool none = true;
                bool allEnabled = true;
                bool allDisabled = true;
                bool undetermined = false;
                // Any connected converter with an unknown A or B state makes the whole status
                // None. Only masters move allEnabled and allDisabled. Slaves only clear the none
                // flag. Once either flag turns false it stays false.
                for (int i = 0; i < PowerArchitecture.MAX_DCDC_CONVERTERS; i++)
                {
                    DCDCConverterModel model = powerArchitecture.DCDCConverters[i];
                    if (model.Converter.Connected)
                    {
                        if (model.OutputAEnabled.isEmpty() || model.OutputBEnabled.isEmpty())
                        {
                            undetermined = true;
                            break;
                        }
                    }

                    // Calling get() here cannot hit an empty Option, because the loop already
                    // broke out on any empty state.
                    if (model.Converter.Connected)
                    {
                        bool converterEnabled = model.Converter.IsMaster;
                        bool outputEnabled = model.OutputAEnabled.get() && model.OutputBEnabled.get();
                        bool outputDisabled = !model.OutputAEnabled.get() && !model.OutputBEnabled.get();
                        // A master with A on and B off clears both flags. Two masters, one fully
                        // on and one fully off, also clear both flags and give PartiallyEnabled.
                        allEnabled = converterEnabled && allEnabled ? outputEnabled : allEnabled;
                        allDisabled = converterEnabled && allDisabled ? outputDisabled : allDisabled;
                        none = false;
                    }
                }

                if(undetermined || none)
                {
                    return Option<PowerConversionStatus>.None();
                }
                // Disabled is checked before Enabled. When only slaves are connected, both flags
                // stay true and the result is Disabled.
                if (allDisabled)
                {
                    return Option<PowerConversionStatus>.Some(PowerConversionStatus.Disabled);
                }
                if (allEnabled)
                {
                    return Option<PowerConversionStatus>.Some(PowerConversionStatus.Enabled);
                }
                return Option<PowerConversionStatus>.Some(PowerConversionStatus.PartiallyEnabled);
            }
        }

        /// <summary>
        /// Returns whether or not to enable the DC-DC converters.
        /// <ul>
        ///     <li> returns <c>ENABLE</c> if the converters are all disabled</li>
        ///     <li> return <c>DISABLE</c> if the converters are enabled or partially enabled</li>
        /// </ul>
        /// It returns <c>Op.none</c> if the converter's enable status is undefined (empty).
        /// </summary>
        public Option<string> EnableAllowed
        {
            get
            {
                // Every status other than Disabled, including PartiallyEnabled, offers Disable. An
                // empty status gives None.
                return Status.map(status => status == PowerConversionStatus.Disabled ? ENABLE_ALLOWED : DISABLE_ALLOWED);
            }
        }

        /// <summary>
        /// Returns whether or not to enable output by pin only
        /// <ul>
        ///     <li> returns <c>true</c> if all connected converters are enabled by pin only </li>
        ///     <li> returns <c>false</c> if all connected converters are not enabled by pin only </li>
        /// </ul>
        /// It returns <c>Op.none</c> if any connected converter's enable by pin status is not synchronized.
        /// </summary>
        public Option<bool> EnableOutputByPinOnly
        {
            get
            {
                // Each connected converter must have A and B equal. The first converter sets the
                // expected value, and any later converter that differs from it makes the result
                // None.
                Option<bool> enableOption = Op.None<bool>();
                bool error = false;
                bool empty = false;
                bool none = true;
                for (int i = 0; i < PowerArchitecture.MAX_DCDC_CONVERTERS; i++)
                {
                    DCDCConverterModel model = ConverterAtIndex(i);
                    if (model.Converter.Connected)
                    {
                        none = false;
                        if (model.EnableOutputAByPinOnly.isEmpty() || model.EnableOutputBByPinOnly.isEmpty())
                        {
                            empty = true;
                            break;
                        }

                        bool converterA = model.EnableOutputAByPinOnly.get();
                        bool converterB = model.EnableOutputBByPinOnly.get();

                        bool enableA = converterA && converterB;
                        bool disableA = !converterA && !converterB;
                        if (!enableA && !disableA)
                        {
                            error = true;
                        }
                        else if (enableOption.isEmpty())
                        {
                            // Only converters whose A and B agree reach this branch, so enableA is
                            // also the common value of both.
                            enableOption = Op.Some(enableA);
                        }
                        else if (enableOption.get() && disableA != false)
                        {
                            // The expected value is true, but this converter has both outputs off.
                            error = true;
                        }
                        else if (!enableOption.get())
                        {
                            if (enableA)
                            {
                                // The expected value is false, but this converter has both outputs
                                // on.
                                error = true;
                            }
                        }

                        if (error)
                        {
                            break;
                        }
                    }
                }
                // If nothing is connected, or some state is unknown or mixed, the result is None,
                // never a default.
                if (none || empty || error)
                {
                    return Op.None<bool>();
                }
                return enableOption;
            }
        }

        /// <summary>
        /// Generate a copy of this model
        /// </summary>
        /// <returns>A copy of this model</returns>
        public PowerConversionModel Clone()
        {
            return new PowerConversionModel(powerArchitecture);
        }

        /// <summary>
        /// Performs a test of equality between this model and an object
        /// </summary>
        /// <param name="obj">The object to compare</param>
        /// <returns>true if they are equal, otherwise false</returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as PowerConversionModel);
        }

        /// <summary>
        /// Performs an test of equality between this model and an object
        /// </summary>
        /// <param name="other">The model whose settings to compare</param>
        /// <returns>true if they are equal, otherwise false</returns>
        public bool Equals(PowerConversionModel other)
        {
            return other != null && new Capgemini.CommonObjectUtils.EqualsBuilder()
               .Append(powerArchitecture, other.powerArchitecture, (p1, p2) => p1.Equals(p2))
               .IsEquals;
        }

        /// <summary>
        /// Performs a test of equality of the power architecture parts
        /// </summary>
        public bool EqualsPowerArchitecture(PowerConversionModel other)
        {
            return powerArchitecture.Equals(other.powerArchitecture);
        }

        /// <summary>
        /// Generates a hash code for this object.
        /// </summary>
        /// <returns>The hash code</returns>
        public override int GetHashCode()
        {
            return new Capgemini.CommonObjectUtils.HashCodeBuilder()
                .Append(powerArchitecture)
                .GetHashCode();
        }

        /// <summary>
        /// Outputs a text description of this entity.
        /// </summary>
        /// <returns>text</returns>
        public override string ToString()
        {
            return new Capgemini.CommonObjectUtils.ToStringBuilder(this)
                .Append("powerArchitecture", powerArchitecture)
                .ToString();
        }

        /// <summary>
        /// Returns the total power generate by this power architecture. This is defined as the sum of <c>OutputPower</c>
        /// for all converter models and may be length-zero.
        /// </summary>
        public Option<double> TotalOutputPower
        {
            get
            {
                // The seed is None and stays None only while every value seen so far is empty. One
                // present value turns the empty ones into 0: 10 W, empty and 5 W sum to 15 W.
                // MERGED converters are skipped, matching their empty OutputPower.
                Func<DCDCConverterModel, Option<double>, Option<double>> func = (DCDCConverterModel converter, Option<double> subtotal) =>
                    {
                        Option<double> powerValue = converter.OutputPower;
                        if (converter.Converter.OutputType == OutputType.MERGED)
                        {
                            return subtotal;
                        }
                        if (powerValue.isEmpty() && subtotal.isEmpty())
                        {
                            return Option<double>.None();
                        }
                        return Option<double>.Some(powerValue.getOrElse(0) + subtotal.getOrElse(0));
                    };
                return powerArchitecture.Accumulate(func, Option<double>.None());
            }
        }

        /// <summary>
        /// Returns the total power input of this power architecture. This is defined as the sum
        /// of <c>Input.Power</c> for all converter models and may be length-zero.
        /// </summary>
        /// <returns>The total input power</returns>
        public Option<double> TotalInputPower
        {
            get
            {
                Func<DCDCConverterModel, Option<double>, Option<double>> func = (DCDCConverterModel converter, Option<double> subtotal) =>
                    {
                        // Unlike output power, MERGED converters are not skipped here, so their
                        // input still counts.
                        Option<double> powerValue = converter.Converter.Input.Power;
                        if (powerValue.isEmpty() && subtotal.isEmpty())
                        {
                            return Option<double>.None();
                        }
                        return Option<double>.Some(powerValue.getOrElse(0) + subtotal.getOrElse(0));
                    };
                return powerArchitecture.Accumulate(func, Option<double>.None());
            }
        }

        /// <summary>
        /// Determines the expected network loss by comparing total input power consumed
        /// by the power supplies against the total output power provided by the power
        /// supplies under the following equation.  If the total input power is less than
        /// a certain small epsilon then <c>None</c> is returned.
        /// <c>(total_overall_efficiency) = (total_output_power)/(total_input_power)</c>
        /// </summary>
        public Option<double> NetworkEfficiencyPercent
        {
            get
            {
                // A ratio of 0.9 becomes 90.
                return NetworkEfficiency.map(x => x * 100);
            }
        }

        /// <summary>
        /// Determines the expected network loss by comparing total input power consumed
        /// by the power supplies against the total output power provided by the power
        /// supplies under the following equation.  If the total input power is less than
        /// a certain small epsilon then <c>None</c> is returned.
        /// <c>(total_overall_efficiency) = (total_output_power)/(total_input_power)</c>
        /// </summary>
        public Option<double> NetworkEfficiency
        {
            get
            {
                Option<double> inPower = TotalInputPower;
                Option<double> outPower = TotalOutputPower;
                // The threshold equals DCDCConverterModel.ZERO. Negative input power also gives
                // None.
                if (inPower.isEmpty() || outPower.isEmpty() || inPower.get() < 0.0000000001) 
                { 
                    return Option<double>.None();
                }
                return Option<double>.Some(outPower.get() / inPower.get());
            }
        }

        /// <summary>
        /// Sorts the DC-DC converters
        /// </summary>
        public void SortConverters()
        {
            powerArchitecture.SortConverters();
        }

        /// <summary>
        /// Sets the rail converters for all the converters in this architecture
        /// </summary>
        public void FindRailConverters()
        {
            powerArchitecture.FindRailConverters();
        }

        /// <summary>
        /// Return an object representing the current power architecture configuration
        /// </summary>
        public Option<PowerArchitectureConfiguration> ArchitectureConfig
        {
            get
            {
                return powerArchitecture.ArchitectureConfig;
            }
        }

        /// <summary>
        /// Refreshes the architecture by sorting the converters and finding rail converters
        /// </summary>
        public void RefreshArchitecture()
        {
            // Sorting runs first so the rail lists are built only after the converters reach their
            // final slots.
            SortConverters();
            FindRailConverters();
        }
    }
}
