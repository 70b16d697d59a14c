using Melmetix.Core.Entity;
using Melmetix.Core.Model;
using Melmetix.Util;
using log4net;
using System;

namespace Melmetix.Core
{
    /// <summary>
    /// The default implementation of <c>PowerArchitectureDetector</c>.
    /// </summary>
    public class PowerArchitectureDetectorImpl : PowerArchitectureDetector
    {
        /// <summary>
        /// Addresses are 7-bit, so the scan probes 0..127, which is 128 addresses. The loop counter
        /// is a byte, so any limit of 255 would never end the loop because the counter wraps to 0.
        /// </summary>
        private const byte MAX_SLAVE_ADDRESS = 127;

        private static readonly ILog logger = LogManager.GetLogger(typeof(PowerArchitectureDetectorImpl));

        private DDCConfigReader reader;

        /// <summary>
        /// Initializes a newly create <c>PowerArchitectureDetectorImpl</c> object.
        /// </summary>
        public PowerArchitectureDetectorImpl()
            : this(new DDCConfigReaderImpl())
        {
        }

        /// <summary>
        /// Initializes a newly create <c>PowerArchitectureDetectorImpl</c> object.
        /// </summary>
        /// <param name="reader">The <c>DDCConfigReader</c> instance to use for reading configurations.</param>
        public PowerArchitectureDetectorImpl(DDCConfigReader reader)
        {
            this.reader = reader;
        }

        /// <summary>
        /// Detects the power architecture of a set of converters connected to the system.
        /// </summary>
        /// <param name="pmbus">The <c>PMBusService</c> instance through which to read from the hardware.</param>
        /// <param name="handler">The <c>ConverterScanHandler</c> instance to manage all the user interactions.</param>
        /// <returns>none when the detection is failed because of some unexpected faults</returns>
        public Option<PowerConversionModel> Detect(PMBusService pmbus, ConverterScanHandler handler)
        {
            Option<PowerConversionModel> pcmOption = DetectConverters(pmbus, handler);
            if (pcmOption.isDefined()) 
            {
                PowerConversionModel pcm = pcmOption.get();
                // Sorting runs before FindRailConverters, the same order as
                // ConsolidateArchitecture.
                pcm.SortConverters();
                pcm.FindRailConverters();
            }
            return pcmOption;
        }
        /// <summary>
        /// Detects the power architecture of a set of converters connected to the system.
        /// </summary>
        /// <param name="pmbus">The <c>PMBusService</c> instance through which to read from the hardware.</param>
        /// <param name="handler">The <c>ConverterScanHandler</c> instance to manage all the user interactions.</param>
        /// <returns>none when the detection is failed because of some unexpected faults</returns>
        public Option<PowerConversionModel> DetectConverters(PMBusService pmbus, ConverterScanHandler handler)
        {
            PowerConversionModel model = new PowerConversionModel();
            bool isFailed = false;
            Action<byte, ConverterModelType> onDetectHandler = (slaveAddress, modelType) => 
            {
                handler.OnDetectHandler(slaveAddress, modelType);
            };

            // Probes every address in ascending order, one read at a time.
            for (byte slaveAddress = 0; slaveAddress <= MAX_SLAVE_ADDRESS && !isFailed; slaveAddress++)
            {
                TryConverterAt(model, pmbus, slaveAddress, onDetectHandler, handler.OnDetectInvalidHandler);
            }

            // The scan counts as empty when the converter at index 0 is not Connected. In that
            // case OnFailedHandler runs instead of OnCompletedHandler and None is returned.
            if (!isFailed && !model.ConverterAtIndex(0).Converter.Connected)
            {
                handler.OnFailedHandler("No converter is found. Please check H/W connection.");
                return Op.None<PowerConversionModel>();
            }

            if (!isFailed)
            {
                handler.OnCompletedHandler();
                return Op.Some(model);
            }
            return Op.None<PowerConversionModel>();
        }

        /// <summary>
        /// Three outcomes per address. With no MFR_ID string, the address is reported invalid. A
        /// part number that maps to no ModelType is also reported invalid. Otherwise the converter
        /// is added to the model and read in full.
        /// </summary>
        private void TryConverterAt(PowerConversionModel model, PMBusService pmbus, byte slaveAddress,
                                    Action<byte, ConverterModelType> onDetectAt,
                                    Action<byte> onDetectInvalid)
        {
            PMBusTarget target = PMBusTarget.create(slaveAddress);
            Option<string> partNo = pmbus.readString(target, CommandWord.MFR_ID, OnErrorAction.NULL);
            if (partNo.isDefined())
            {
                // A throwaway candidate derives ModelType from the part number first, so
                // unrecognised parts never take a slot in the model.
                DCDCConverter candidate = new DCDCConverter();
                candidate.PartNumber = partNo;

                if (candidate.ModelType.isDefined())
                {
                    // The candidate is discarded. The part number is copied onto the converter the
                    // model holds at the returned index.
                    int converterIndex = model.ConnectedConverterDetected(slaveAddress);
                    DCDCConverter converter = model.ConverterAtIndex(converterIndex).Converter;
                    converter.PartNumber = partNo;
                    // DetectConverter calls SlaveAddress.get(), so the stored converter must
                    // already carry its address here.
                    DetectConverter(pmbus, converter, OnErrorAction.NULL);

                    // The handler hears of the converter only after its configuration has been
                    // read.
                    onDetectAt(slaveAddress, candidate.ModelType.get());
                    logger.DebugFormat("Converter {0} added to the power architecture", converter);
                }
                else 
                {
                    HandleInvalidDevice(slaveAddress, partNo.get(), onDetectInvalid);
                }
            }
            else
            {
                HandleUnavailablePartNumber(slaveAddress, onDetectInvalid);
            }
        }

        private void HandleUnavailablePartNumber(byte slaveAddress, Action<byte> onDetectInvalid)
        {
            onDetectInvalid(slaveAddress);
            logger.DebugFormat("Part Number at 0x{0:X2} is not avaialable. No device is probably connected", slaveAddress);
        }

        private void HandleInvalidDevice(byte slaveAddress, string partNumber, Action<byte> onDetectInvalid)
        {
            onDetectInvalid(slaveAddress);
            logger.DebugFormat("Part Number at 0x{0:X2} is {1} does not represent a valid DCDC Converter Model", slaveAddress, partNumber);
        }

        /// <summary>
        /// Finish detecting information about the given converter. This method is meant for repairing
        /// after HW reset has occurred.
        /// </summary>
        /// <param name="pmbus">The <c>PMBusService</c> instance through which to read from the hardware.</param>
        /// <param name="converter">The converter to repair.</param>
        /// <param name="onError">What to do on error</param>
        public void DetectConverter(PMBusService pmbus, DCDCConverter converter, OnErrorAction onError)
        {
            byte slaveAddress = converter.SlaveAddress.get();
            PMBusTarget target = PMBusTarget.create(slaveAddress);
            DDCConfigurations configs = reader.read(pmbus, slaveAddress, onError);
            Option<UserGlobalConfig> userCfgOption = pmbus.readUserGlobalConfig(target, onError);

            converter.Connected = true;
            converter.Online = true;
            converter.OutputType = Core.OutputTypeDetector.Detect(configs, userCfgOption);
            converter.UserGlobalConfiguration = userCfgOption;
            converter.PhaseA = RailPhase.FromDDCConfig(configs.Config0);
            converter.PhaseB = RailPhase.FromDDCConfig(configs.Config1);
        }

        /// <summary>
        /// Consolidate the power architecture for the given model. This function will
        /// <ul>
        ///   <li>sort the converters</li>
        ///   <li>setup the rail converters</li>
        /// </ul>
        /// </summary>
        /// <param name="model">The model to consolidate</param>
        public void ConsolidateArchitecture(PowerConversionModel model)
        {
            model.SortConverters();
            model.FindRailConverters();
        }
    }
}
