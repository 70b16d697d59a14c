using Melmetix.Core.Entity;
using Melmetix.Core.Exceptions;
using Melmetix.Core.Model;
using Melmetix.Core.Util;
using Melmetix.Util;
using log4net;

namespace Melmetix.Core
{
    /// <summary>
    /// In PowerArchitectureDetectorImpl, Detect is DetectConverters followed by the same two steps
    /// as ConsolidateArchitecture.
    /// </summary>
    public interface PowerArchitectureDetector
    {
        /// <summary>
        /// Execuates detection procedure to determine the power conversion architecture
        /// </summary>
        /// <param name="pmbus">The used PMBusService</param>
        /// <returns>The power conversion architecture model detected.</returns>
        Option<PowerConversionModel> Detect(PMBusService pmbus, ConverterScanHandler handler);

        /// <summary>
        /// Executes detection procedures to determine what converters are present in
        /// the power conversion architecture.
        /// </summary>
        /// <param name="pmbus">The PMBusService used to perform the detection procedure</param>
        /// <returns>An option of power conversion model. If no converters are found, then 
        /// null is returned.
        /// </returns>
        Option<PowerConversionModel> DetectConverters(PMBusService pmbus, ConverterScanHandler handler);

        /// <summary>
        /// In PowerArchitectureDetectorImpl the converter must already have a SlaveAddress. It is
        /// marked Connected and Online whatever the reads return.
        /// </summary>
        void DetectConverter(PMBusService pmbus, DCDCConverter converter, OnErrorAction onError);

        void ConsolidateArchitecture(PowerConversionModel model);
    }
}
