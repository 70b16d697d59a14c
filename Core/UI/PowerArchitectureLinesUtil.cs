/*
 * Draws the six short line segments that join neighbouring DC-DC converters in the power diagram.
 * Each of the pairs 0–1, 1–2 and 2–3 has two segments, and both take their state from the lower
 * converter of the pair. A segment is flagged as expanded when the converter on its own side is
 * the model's expanded converter. A disconnected or master lower converter yields None instead of
 * an image index.
 */
using System;

using Melmetix.Core.Entity;
using Melmetix.Core.Model;
using Melmetix.MonitorControlLibrary;
using Melmetix.Util;

namespace Melmetix.Core.UI
{
    public class PowerArchitectureLinesUtil
    {
        private MonitorImageControl monitorMerge01a;
        private MonitorImageControl monitorMerge01b;
        private MonitorImageControl monitorMerge12a;
        private MonitorImageControl monitorMerge12b;
        private MonitorImageControl monitorMerge23a;
        private MonitorImageControl monitorMerge23b;

        public PowerArchitectureLinesUtil(MonitorImageControl monitorMerge01a, MonitorImageControl monitorMerge01b, MonitorImageControl monitorMerge12a, MonitorImageControl monitorMerge12b, MonitorImageControl monitorMerge23a, MonitorImageControl monitorMerge23b) {
            this.monitorMerge01a = monitorMerge01a;
            this.monitorMerge01b = monitorMerge01b;
            this.monitorMerge12a = monitorMerge12a;
            this.monitorMerge12b = monitorMerge12b;
            this.monitorMerge23a = monitorMerge23a;
            this.monitorMerge23b = monitorMerge23b;
        }

        /// <summary>
        /// ExpandedConverter is read once, so all three pairs compare against the same value.
        /// </summary>
        public void updateMergedOutputLines(PowerConversionModel m) {
            DCDCConverterModel expanded = m.ExpandedConverter;
            mergeLines(this.monitorMerge01a, this.monitorMerge01b, m.DCDCConverter0, m.DCDCConverter1, expanded);
            mergeLines(this.monitorMerge12a, this.monitorMerge12b, m.DCDCConverter1, m.DCDCConverter2, expanded);
            mergeLines(this.monitorMerge23a, this.monitorMerge23b, m.DCDCConverter2, m.DCDCConverter3, expanded);
        }

        private void mergeLines(MonitorImageControl lineA, MonitorImageControl lineB, DCDCConverterModel upper, DCDCConverterModel lower, DCDCConverterModel expanded) {
            // The reference comparison picks the side. If converter 1 is expanded, pair 0–1 gives
            // segment a expanded=false and segment b expanded=true, while pair 1–2 gives a
            // expanded=true. Both segments that touch converter 1 are therefore flagged.
            lineA.SetImageIndex(mergeLineStatus(lower, upper == expanded));
            lineB.SetImageIndex(mergeLineStatus(lower, lower == expanded));
        }

        private Option<int> mergeLineStatus(DCDCConverterModel converter, bool expanded) {
            DCDCConverter c = converter.Converter;
            // Connection is checked before master, so both cases return None. Online is read only
            // for connected converters that are not the master.
            if (!c.Connected) { return Op.None<int>(); }
            if (c.IsMaster)   { return Op.None<int>(); }
            return Op.Some(ConverterStatus.getImageIndex(c.Online, expanded, true));
        }
    }
}
