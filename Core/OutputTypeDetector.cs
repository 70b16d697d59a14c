/*
 * Chooses how many outputs a pair of DDC configs presents, with the sync-clock setting taking
 * precedence over the rail comparison.
 */
using Melmetix.Core.Entity;
using Melmetix.Util;
using log4net;

namespace Melmetix.Core
{
    public class OutputTypeDetector
    {
        private static readonly ILog logger =
            LogManager.GetLogger(typeof(OutputTypeDetector));

        public static OutputType Detect(DDCConfigurations configs, Option<UserGlobalConfig> userGlobalConfig)
        {
            // If either config or the user global config is missing, the result is NONE and no
            // type is detected.
            if (configs.Config0.isEmpty() || configs.Config1.isEmpty() || userGlobalConfig.isEmpty())
                return OutputType.NONE;
            return Detect(configs.Config0.get(), configs.Config1.get(), userGlobalConfig.get());
        }

        public static OutputType Detect(DDCConfig config0, DDCConfig config1,
            UserGlobalConfig userGlobalConfig)
        {
            if (userGlobalConfig.Sync == SyncIoControl.EXTERNAL_CLOCK)
                return OutputType.MERGED;
            if (userGlobalConfig.Sync == SyncIoControl.INTERNAL_CLOCK_AND_OUTPUT_INTERNAL_CLOCK)
                return OutputType.ONE;
            // When neither clock setting matched, two configs that share one rail id mean a single
            // output, and different ids mean two.
            if (config0.RailId == config1.RailId)
                return OutputType.ONE;
            else
                return OutputType.TWO;
        }
    }
}
