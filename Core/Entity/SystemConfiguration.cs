/*
 * Reads three integer settings (poll time, retry count and error buffer size) once, in the
 * constructor, from the JsonConfig global configuration. When a global value is zero or negative,
 * it falls back to the default configuration value, and it logs the values chosen. The getters
 * return those cached values without reading the configuration again.
 */
using JsonConfig;
using log4net;

namespace Melmetix.Core.Entity
{
    public class SystemConfiguration
    {
	    private static ILog logger = LogManager.GetLogger(typeof(SystemConfiguration));
	
        private int poll_time;
        private int retry;
        private int error_buffer;

        public SystemConfiguration() 
        {
            poll_time = ReadPollTime();
            retry = ReadRetry();
            error_buffer = ReadErrorBuffer();
		    // Logged after all three reads, so the log shows the values actually in use, including
		    // any defaults.
		    logger.InfoFormat("poll_time = {0}", poll_time);
		    logger.InfoFormat("retry = {0}", retry);
		    logger.InfoFormat("error_buffer = {0}", error_buffer);
        }

        private int ReadPollTime()
        {
            int pollTimeValue = Config.Global.poll_time;
            // Zero is treated like a negative value: poll_time = 0 in the global config yields
            // Config.Default.poll_time. The other two readers follow the same rule.
            if (pollTimeValue <= 0)
            {
                return Config.Default.poll_time;
            }
            return pollTimeValue;
        }

        private int ReadRetry()
        {
            int retryValue = Config.Global.retry;
            if (retryValue <= 0)
            {
                return Config.Default.retry;
            }
            return retryValue;
        }

        private int ReadErrorBuffer()
        {
            int errorBufferSize = Config.Global.error_buffer;
            if (errorBufferSize <= 0)
            {
                return Config.Default.error_buffer;
            }
            return errorBufferSize;
        }

        public int PollTime
        {
            get
            {
                return poll_time;
            }
        }

        public int Retry
        {
            get
            {
                return retry;
            }
        }

        public int ErrorBufferSize
        {
            get
            {
                return error_buffer;
            }
        }
    }
}
