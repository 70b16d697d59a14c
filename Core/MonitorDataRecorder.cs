/*
 * A monitor item that records data to a file with options, reports status to UI items, and can be
 * reset.
 */
using Melmetix.Core.Model;
using Melmetix.MonitorControlLibrary;

namespace Melmetix.Core
{
	public interface MonitorDataRecorder : MonitorItem
	{
		void RegisterStatusUI(MonitorItemList recordingUI);
		void RequestRecord(MonitorDataRecordFile recordFile, RecordingOptions options);
		void Reset();
	}
}
