/*
 * Builds monitor item names: one fixed status name, plus per-converter names such as
 * "DCDCConverter2" and "DCDCConverter2.Converter".
 */
namespace Melmetix.Core
{
    public class MonitorItemNames
    {
        public static string POWER_CONVERSION_STATUS = "Status";

        public static string DCDCConverterModel(int converterIndex) => "DCDCConverter" + converterIndex;

        public static string DCDCConverter(int converterIndex) => DCDCConverterModel(converterIndex) + ".Converter";
    }
}
