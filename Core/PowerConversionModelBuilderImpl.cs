using Melmetix.Core.Entity;
using Melmetix.Core.Model;
using Melmetix.Util;

namespace Melmetix.Core
{
    /// <summary>
    /// The default implementation of PowerConversionModelBuilder
    /// </summary>
    public class PowerConversionModelBuilderImpl : PowerConversionModelBuilder
    {
        /// <summary>
        /// Every setter writes straight into this model. Nothing is staged, so Build has no work
        /// left to do.
        /// </summary>
        private PowerConversionModel model;

        /// <summary>
        /// Initializes a newly create <c>PowerConversionModelBuilderImpl</c> object.
        /// </summary>
        public PowerConversionModelBuilderImpl() 
        {
            model = new PowerConversionModel();
        }

        /// <summary>
        /// Initializes a newly create <c>PowerConversionModelBuilderImpl</c> object.
        /// </summary>
        public PowerConversionModelBuilderImpl(PowerConversionModel model)
        {
            // Keeps the caller's model itself, so each setter edits that instance immediately,
            // before Build is called.
            this.model = model;
        }

        /// <summary>
        /// Creates a converter object at the given slave address
        /// </summary>
        /// <param name="converterIndex">The zero-based index of converter being constructed</param>
        /// <param name="slaveAddress">The slave address</param>
        /// <returns>this converter builder</returns>
        public PowerConversionModelBuilder AtAddress(int converterIndex, byte slaveAddress)
        {
            // SortedRailMasters reads SlaveAddress with get() for every connected master, so a
            // master needs this call before rail masters are sorted.
            ConverterAt(converterIndex).SlaveAddress = Option<byte>.Some(slaveAddress);
            return this;
        }

        /// <summary>
        /// SlaveAddress, Connected, Online, OutputType, Input, OutputA, OutputB and the identity
        /// strings live on DCDCConverter. Expanded, the output enables and the delays are set on
        /// DCDCConverterModel through ConverterAtIndex directly.
        /// </summary>
        private DCDCConverter ConverterAt(int converterIndex)
        {
            return model.ConverterAtIndex(converterIndex).Converter;
        }

        /// <summary>
        /// Sets the boolean flag that identifies whether this converter is connected or not
        /// </summary>
        /// <param name="converterIndex"> The zero-based index of converter being constructed</param>
        /// <param name="isConnected">The connected flag</param>
        /// <returns>this converter builder</returns>
        public PowerConversionModelBuilder IsConnected(int converterIndex, bool isConnected) 
        {
            // SortedRailMasters and ArchitectureConfig skip disconnected converters, and with them
            // their Online flag and master role.
            ConverterAt(converterIndex).Connected = isConnected;
            return this;
        }

        /// <summary>
        /// Switches the flag that tells whether this converter is online or not. If this converter is not connected,
        /// this flag value will be ignored.
        /// </summary>
        /// <param name="converterIndex"> The zero-based index of converter being constructed</param>
        /// <param name="isOnline">The online flag</param>
        /// <returns>this converter builder</returns>
        public PowerConversionModelBuilder IsOnline(int converterIndex, bool isOnline) 
        {
            // ArchitectureConfig treats a connected converter with Online false as invalid and
            // returns None for the whole architecture.
            ConverterAt(converterIndex).Online = isOnline;
            return this;
        }

        /// <summary>
        /// Marks the converter as expanded, i.e. the converter settings are expanded in the converter view.
        /// </summary>
        /// <param name="converterIndex">The zero-based index of the converter to set the flag to</param>
        /// <param name="expanded">The flag</param>
        /// <returns>this converter builder</returns>
        public PowerConversionModelBuilder IsExpanded(int converterIndex, bool expanded)
        { 
            model.ConverterAtIndex(converterIndex).Expanded = expanded;
            return this;
        }

        /// <summary>
        /// Sets the state flag indicating whether output A is enabled
        /// </summary>
        /// <param name="converterIndex">The zero-based index of the converter to set the flag to</param>
        /// <param name="enabled">The flag</param>
        /// <returns>this converter builder</returns>
        public PowerConversionModelBuilder HasEnabledOutputA(int converterIndex, bool enabled)
        {
            // Wrapped in Some, so after this call the flag is defined. No setter here puts it back
            // to None; the same holds for output B.
            model.ConverterAtIndex(converterIndex).OutputAEnabled = Option<bool>.Some(enabled);
            return this;
        }

        /// <summary>
        /// Sets the state flag indicating whether output B is enabled
        /// </summary>
        /// <param name="converterIndex">The zero-based index of the converter to set the flag to</param>
        /// <param name="enabled">The flag</param>
        /// <returns>this converter builder</returns>
        public PowerConversionModelBuilder HasEnabledOutputB(int converterIndex, bool enabled)
        {
            model.ConverterAtIndex(converterIndex).OutputBEnabled = Option<bool>.Some(enabled);
            return this;
        }

        /// <summary>
        /// Sets the output type for this converter
        /// </summary>
        /// <param name="converterIndex">The zero-based index of the converter to set the flag to</param>
        /// <param name="type">The output type <c>SINGLE</c>, <c>MERGED</c> of <c>REDUNDANT</c></param>
        /// <returns>this converter builder</returns>
        public PowerConversionModelBuilder HasOutputType(int converterIndex, OutputType type)
        {
            ConverterAt(converterIndex).OutputType = type;
            return this;
        }

        /// <summary>
        /// Constructs a new input electrical inputs and outputs object.
        /// </summary>
        /// <param name="converterIndex">The zero-based index of the converter to set the flag to</param>
        /// <param name="input">The electrical inputs and outputs from the input data</param>
        /// <returns>this converter builder</returns>
        public PowerConversionModelBuilder HasInput(int converterIndex, ElectricalInOut input) 
        {
            ConverterAt(converterIndex).Input = input;
            return this;
        }

        /// <summary>
        /// Constructs a new object of electrical outputs from the circuit output set A.
        /// </summary>
        /// <param name="converterIndex">The zero-based index of the converter to set the flag to</param>
        /// <param name="output">The electrical outputs from the output data</param>
        /// <returns>this converter builder</returns>
        public PowerConversionModelBuilder HasOutputA(int converterIndex, ElectricalInOut output)
        {
            ConverterAt(converterIndex).OutputA = output;
            return this;
        }

        /// <summary>
        /// Constructs a new object of electrical outputs from the circuit output set B.
        /// </summary>
        /// <param name="converterIndex">The zero-based index of the converter to set the flag to</param>
        /// <param name="output">The electrical outputs from the output data</param>
        /// <returns>this converter builder</returns>
        public PowerConversionModelBuilder HasOutputB(int converterIndex, ElectricalInOut output)
        {
            ConverterAt(converterIndex).OutputB = output;
            return this;
        }

        /// <summary>
        /// Set the enabling delay time for the output related to the Rail A
        /// </summary>
        /// <param name="converterIndex">The zero-based index of the converter to set the flag to</param>
        /// <param name="delayMs">The enabling delay time</param>
        /// <returns>this converter builder</returns>
        public PowerConversionModelBuilder HasEnableDelayA(int converterIndex, int delayMs)
        {
            // Stored as given, in milliseconds. No range check is made here, so negative values
            // pass through.
            model.ConverterAtIndex(converterIndex).EnableDelayMsA = delayMs;
            return this;
        }

        /// <summary>
        /// Set the enabling delay time for the output related to the Rail B
        /// </summary>
        /// <param name="converterIndex">The zero-based index of the converter to set the flag to</param>
        /// <param name="delayMs">The enabling delay time</param>
        /// <returns>this converter builder</returns>
        public PowerConversionModelBuilder HasEnableDelayB(int converterIndex, int delayMs)
        {
            model.ConverterAtIndex(converterIndex).EnableDelayMsB = delayMs;
            return this;
        }

        /// <summary>
        /// Set the part number for this converter
        /// </summary>
        /// <param name="converterIndex">The zero-based index of the converter to set the flag to</param>
        /// <param name="partNumber">The part number</param>
        /// <returns>this converter builder</returns>
        public PowerConversionModelBuilder HasPartNumber(int converterIndex, string partNumber)
        {
            // The string is wrapped in Some without any check on its content; the serial number
            // and software revision are treated the same way.
            ConverterAt(converterIndex).PartNumber = Option<string>.Some(partNumber);
            return this;
        }

        /// <summary>
        /// Set the serial number for this converter
        /// </summary>
        /// <param name="converterIndex">The zero-based index of the converter to set the flag to</param>
        /// <param name="serialNumber">The serial number</param>
        /// <returns>this converter builder</returns>
        public PowerConversionModelBuilder HasSerialNumber(int converterIndex, string serialNumber)
        {
            ConverterAt(converterIndex).SerialNumber = Option<string>.Some(serialNumber);
            return this;
        }

        /// <summary>
        /// Set the software revision for this converter
        /// </summary>
        /// <param name="converterIndex">The zero-based index of the converter to set the flag to</param>
        /// <param name="softwareRev">The software revision</param>
        /// <returns>this converter builder</returns>
        public PowerConversionModelBuilder HasSoftwareRev(int converterIndex, string softwareRev)
        {
            ConverterAt(converterIndex).SoftwareRev = Option<string>.Some(softwareRev);
            return this;
        }

        /// <summary>
        /// Builds the converter with the set values
        /// </summary>
        /// <returns>The converter at the above values</returns>
        public PowerConversionModel Build()
        {
            // Returns the same instance each time, not a copy, so setter calls made after Build
            // still change the returned model.
            return model;
        }
    }
}
