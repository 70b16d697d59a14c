/*
 * Fluent builder for UserGlobalConfig. Each setter stores one named setting and returns the
 * builder. Create passes the five settings to the five-argument constructor, so the unused bits
 * always come out zero or false. Starting values are read once from a default UserGlobalConfig
 * held in a static field.
 */
namespace Melmetix.Core
{
	public class UserGlobalConfigBuilder
	{
		private static UserGlobalConfig defaultConfig = new UserGlobalConfig();

		private VmonTmonConfig monConfig = defaultConfig.MonConfig;
		private VsenseSelect vsense = defaultConfig.VSense;
		private DDCOutputConfiguration ddcOutput = defaultConfig.DDCOutput;
		private bool disableSmbusTimeouts = defaultConfig.DisableSmbusTimeouts;
		private SyncIoControl syncIoControl = defaultConfig.Sync;

		public UserGlobalConfigBuilder MonConfig(VmonTmonConfig monConfig)
		{
			this.monConfig = monConfig;
			return this;
		}

		public UserGlobalConfigBuilder Vsense(VsenseSelect vsense)
		{
			this.vsense = vsense;
			return this;
		}

		/// <summary>
		/// This Vsense overload takes a DDCOutputConfiguration and sets the DDC output, not vsense.
		/// </summary>
		public UserGlobalConfigBuilder Vsense(DDCOutputConfiguration ddcOutput)
		{
			this.ddcOutput = ddcOutput;
			return this;
		}

		public UserGlobalConfigBuilder DisableSmbusTimeouts(bool disableSmbusTimeouts)
		{
			this.disableSmbusTimeouts = disableSmbusTimeouts;
			return this;
		}

		public UserGlobalConfigBuilder Sync(SyncIoControl syncIoControl)
		{
			this.syncIoControl = syncIoControl;
			return this;
		}

		public UserGlobalConfig Create()
		{
			return new UserGlobalConfig(monConfig, vsense, ddcOutput, disableSmbusTimeouts, syncIoControl);
		}
	}
}
