/*
 * Groups the five polling procedures used for one converter: detection, online check, full poll,
 * settings poll and realtime poll. The default constructor fills every slot with a single
 * placeholder step that only logs a debug message and reports success. The other constructor takes
 * the five procedures exactly as given.
 */
using log4net;
using System.Collections.Generic;
using Melmetix.Core.Model;
using Melmetix.Util;

namespace Melmetix.Core
{
    public class PollingProcedurePackage
    {
        private PollingProcedure detect;
      
        private PollingProcedure checkOnline;

        private PollingProcedure full;

        private PollingProcedure settings;

        private PollingProcedure realtime;
        
        private static readonly ILog logger = LogManager.GetLogger(typeof(PollingProcedurePackage));

        public PollingProcedurePackage()
        {
            PollingStep dummyStep = new PollingStepImpl((DCDCConverterModel m, PMBusService pmbus, OnErrorAction onError) =>
                {
                    logger.DebugFormat("No valid polling procedure is configured");
                    // Returns Some(Nothing), so the placeholder step counts as having a result
                    // even though it does no polling.
                    return Option<Nothing>.Some(Nothing.instance()).upcast();
                });
            List<PollingStep> steps = new List<PollingStep>(new PollingStep[] { dummyStep });
            PollingProcedure byPassed = new PollingProcedureImpl(steps);
            
            // All five slots share one procedure instance, so a step appended through any getter
            // shows up in all of them.
            this.detect = byPassed;
            this.checkOnline = byPassed;

            this.full = byPassed;

            this.settings = byPassed;

            this.realtime = byPassed;
        }

        public PollingProcedurePackage(PollingProcedure detect, PollingProcedure checkOnline, PollingProcedure full, PollingProcedure settings, PollingProcedure realtime)
        {
            this.detect = detect;

            this.checkOnline = checkOnline;

            this.full = full;

            this.settings = settings;

            this.realtime = realtime;
        }

        public PollingProcedure Detect
        {
            get
            {
                return this.detect;
            }
        }
        public PollingProcedure CheckOnline
        {
            get
            {
                return this.checkOnline;
            }
        }

        public PollingProcedure Full
        {
            get
            {
                return this.full;
            }
        }

        public PollingProcedure Settings
        {
            get
            {
                return this.settings;
            }
        }

        public PollingProcedure Realtime
        {
            get
            {
                return this.realtime;
            }
        }
    }
}
