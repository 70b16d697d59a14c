/*
 * Checks that a settings.conf in the current directory overrides shipped defaults. The test writes
 * the file into a new temp folder and switches the working directory to it. It then builds
 * SystemConfiguration inside a separate AppDomain. The values come back as one comma-joined string
 * stored in that domain's data.
 */
using System;
using System.IO;
using Melmetix.Core.Entity;
using Xunit;

namespace Melmetix.Tests
{
    [Collection("device")]
    public class SystemConfigurationTests
    {
        /// <summary>
        /// Runs inside the other domain, and hands back poll time, retry and error buffer size
        /// under the key "read".
        /// </summary>
        private static void ReadSettings()
        {
            var config = new SystemConfiguration();
            AppDomain.CurrentDomain.SetData("read", config.PollTime + "," + config.Retry + "," + config.ErrorBufferSize);
        }

        [Fact]
        public void UserSettingsOverrideTheShippedDefaults()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "settings.conf"), "{ \"poll_time\": 0, \"retry\": 5 }");
            string before = Environment.CurrentDirectory;
            Environment.CurrentDirectory = folder;
            // The new domain copies the current domain's setup information.
            AppDomain domain = AppDomain.CreateDomain("settings", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.DoCallBack(ReadSettings);
                // Retry takes the file's 5. Poll time reads 1000 even though the file sets 0, and
                // the buffer size keeps 500.
                Assert.Equal("1000,5,500", domain.GetData("read"));
            }
            finally
            {
                // The working directory is process-wide, so it is restored even when the assertion
                // fails.
                AppDomain.Unload(domain);
                Environment.CurrentDirectory = before;
            }
        }
    }
}
