/*
 * Fluent builder for a power conversion model. Each setter names a converter by index and records
 * one attribute: address, connection and online flags, expansion, output enables, output type,
 * input and output electrical values, enable delays, or identity strings. Each setter returns a
 * builder, so calls chain until Build produces the model. Values for different converters are
 * distinguished only by the index argument.
 */
using Melmetix.Core.Entity;
using Melmetix.Core.Exceptions;
using Melmetix.Core.Model;
using Melmetix.Util;
using System;

namespace Melmetix.Core
{
    /// <summary>
    /// This interface declares an API for a builder class to build a power converion architectural model.
    /// </summary>
    public interface PowerConversionModelBuilder
    {
        PowerConversionModelBuilder AtAddress(int converterIndex, byte slaveAddress);

        PowerConversionModelBuilder IsConnected(int converterIndex, Boolean isConnected);

        PowerConversionModelBuilder IsOnline(int converterIndex, Boolean isOnline);

        PowerConversionModelBuilder IsExpanded(int converterIndex, Boolean expanded);

        PowerConversionModelBuilder HasEnabledOutputA(int converterIndex, Boolean enabled);

        PowerConversionModelBuilder HasEnabledOutputB(int converterIndex, Boolean enabled);

        PowerConversionModelBuilder HasOutputType(int converterIndex, OutputType type);

        PowerConversionModelBuilder HasInput(int converterIndex, ElectricalInOut input);

        PowerConversionModelBuilder HasOutputA(int converterIndex, ElectricalInOut output);

        PowerConversionModelBuilder HasOutputB(int converterIndex, ElectricalInOut output);

        /// <summary>
        /// Delays are in milliseconds, per the delayMs parameter; the A and B variants set each
        /// output separately.
        /// </summary>
        PowerConversionModelBuilder HasEnableDelayA(int converterIndex, int delayMs);

        PowerConversionModelBuilder HasEnableDelayB(int converterIndex, int delayMs);

        PowerConversionModelBuilder HasPartNumber(int converterIndex, String partNumber);

        PowerConversionModelBuilder HasSerialNumber(int converterIndex, String serialNumber);

        PowerConversionModelBuilder HasSoftwareRev(int converterIndex, String softwareRev);

        /// <summary>
        /// Ends the chain and returns the assembled model.
        /// </summary>
        PowerConversionModel Build();
    }
}
