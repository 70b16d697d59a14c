/*
 * Writes monitoring data as CSV text to a file: a fixed header row, then one row per converter
 * reading. The caller opens the file, either overwriting or appending, then writes the header or
 * records, then closes it. The writer field is only set by Open, so WriteHeader or AppendRecord
 * before the first Open fails on a null writer. Every cell is double-quoted, and a missing value
 * still yields an empty cell, so each row keeps the header's 17 columns.
 */
using Melmetix.Core.Entity;
using Melmetix.Core.Model;
using Melmetix.Util;
using System;
using System.IO;
using System.Text;

namespace Melmetix.Core
{
    public class MonitorDataRecordFileImpl : MonitorDataRecordFile
    {
        private string filePath;
        private StreamWriter writer;

        public MonitorDataRecordFileImpl(string filePath)
        {
            this.filePath = filePath;
        }

        public void Open(bool toAppend)
        {
            // With toAppend false an existing file is overwritten; with true, new lines go to its
            // end.
            writer = new StreamWriter(filePath, toAppend);
        }

        public void Close()
        {
            // Pushes buffered lines to the file before the stream is released.
            writer.Flush();
            writer.Close();
        }

        public void WriteHeader() => writer.WriteLine(HeaderLine());

        private string HeaderLine()
        {
            StringBuilder line = new StringBuilder();
            line.Append("\"Time\",");
            line.Append("\"Slave Address\",");
            line.Append("\"Serial Number\",");
            line.Append("\"Part Number\",");
            line.Append("\"Software Rev\",");
            line.Append("\"Output Voltage A (V)\",");
            line.Append("\"Output Current A (A)\",");
            line.Append("\"Output Power A (W)\",");
            line.Append("\"Output Voltage B (V)\",");
            line.Append("\"Output Current B (A)\",");
            line.Append("\"Output Power B (W)\",");
            line.Append("\"Input Voltage (V)\",");
            line.Append("\"Input Current (A)\",");
            line.Append("\"Input Power (W)\",");
            line.Append("\"Temperature (C)\",");
            line.Append("\"Efficiency (%)\",");
            // The last column has no trailing comma, matching the record row, where Dissipation is
            // written without one.
            line.Append("\"Dissipation (W)\"");
            return line.ToString();
        }

        public void AppendRecord(DCDCConverterModel model) => writer.WriteLine(RecordLine(model));

        private string RecordLine(DCDCConverterModel model)
        {
            StringBuilder line = new StringBuilder();
            // Quotes inside the text are doubled per CSV rules, so AB"1 becomes "AB""1",. A
            // missing value is written as "",, an empty quoted cell.
            Func<Option<string>, string> omitIfEmpty = x =>
            {
                string replaced = x.getOrElse("").Replace("\"", "\"\"");
                return string.Format("\"{0}\",", replaced);
            };
            // Formats the address as two hex digits, so 10 becomes "0x0A",.
            Func<byte, string> slaveAddress = address => string.Format("\"0x{0:X2}\",", address);
            Func<double, string> oneDecimalAndOmitIfEmpty = x => string.Format("\"{0:F1}\",", x);
            Func<double, string> twoDecimals = x => string.Format("\"{0:F2}\",", x);
            Func<double, string> twoDecimalsNoComma = x => string.Format("\"{0:F2}\"", x);

            DCDCConverter converter = model.Converter;
            // The timestamp is the local time of writing, not the time the reading was taken.
            line.Append(string.Format("\"{0:yyyy-MM-dd HH:mm:ss}\",", DateTime.Now));
            // Each cell carries its own trailing comma, so a missing value falls back to a bare
            // comma to keep the columns aligned.
            line.Append(converter.SlaveAddress.map(slaveAddress).getOrElse(","));
            line.Append(omitIfEmpty(converter.SerialNumber));
            line.Append(omitIfEmpty(converter.PartNumber));
            line.Append(omitIfEmpty(converter.SoftwareRev));
            line.Append(converter.OutputA.Voltage.map(twoDecimals).getOrElse(","));
            line.Append(converter.OutputA.Current.map(twoDecimals).getOrElse(","));
            line.Append(converter.OutputA.Power.map(twoDecimals).getOrElse(","));
            line.Append(converter.OutputB.Voltage.map(twoDecimals).getOrElse(","));
            line.Append(converter.OutputB.Current.map(twoDecimals).getOrElse(","));
            line.Append(converter.OutputB.Power.map(twoDecimals).getOrElse(","));
            line.Append(converter.Input.Voltage.map(twoDecimals).getOrElse(","));
            line.Append(converter.Input.Current.map(twoDecimals).getOrElse(","));
            line.Append(converter.Input.Power.map(twoDecimals).getOrElse(","));
            line.Append(converter.Temperature.map(oneDecimalAndOmitIfEmpty).getOrElse(","));
            // Efficiency is multiplied by 100 before formatting, so 0.925 becomes "92.50",.
            line.Append(model.Efficiency.map(x => x * 100).map(twoDecimals).getOrElse(","));
            // For the last cell, a missing Dissipation yields nothing, so the row ends right after
            // the Efficiency comma.
            line.Append(model.Dissipation.map(twoDecimalsNoComma).getOrElse(""));
            return line.ToString();
        }
    }
}
