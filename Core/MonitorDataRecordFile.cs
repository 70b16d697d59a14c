/*
 * A record file that is opened, optionally for appending, given a header, appended one model at a
 * time, and closed.
 */
using Melmetix.Core.Model;

namespace Melmetix.Core
{
	public interface MonitorDataRecordFile
	{
		void Open(bool toAppend);
		void Close();
		void WriteHeader();
		void AppendRecord(DCDCConverterModel model);
	}
}
