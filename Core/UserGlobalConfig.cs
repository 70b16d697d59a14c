/*
 * A value object for a sixteen-bit configuration word. Each field stands for a bit or a group of
 * bits, including the bits named unused, so those bits are kept too. UserGlobalConfigMarshaler
 * maps the object to and from bytes, and UserGlobalConfigBuilder builds one from the named
 * settings. Equality, hashing and text all cover the same eleven fields, so two configs match only
 * when every bit agrees.
 */
using Melmetix.Util;
using Melmetix.Core.Model;
using Capgemini.CommonObjectUtils;
using System;

namespace Melmetix.Core
{
	public class UserGlobalConfig : IEquatable<UserGlobalConfig>
	{
		/// <summary>
		/// By default all unused bits are zero, with TMON, BOTH_USES_VSEN0, OEPN_DRAIN, timeouts
		/// not disabled, and INTERNAL_CLOCK.
		/// </summary>
		private int unusedBits1513 = 0;
		private VmonTmonConfig vmonTmonConfig = VmonTmonConfig.TMON;
		private int unusedBits1110 = 0;
		private VsenseSelect vsenseSelect = VsenseSelect.BOTH_USES_VSEN0;
		private bool unusedBit7 = false;
		private DDCOutputConfiguration ddcOutputConfiguration = DDCOutputConfiguration.OEPN_DRAIN;
		private bool unusedBit5 = false;
		private bool disableSmbusTimeouts = false;
		private bool unusedBit3 = false;
		private SyncIoControl syncIoControl = SyncIoControl.INTERNAL_CLOCK;
		private bool unusedBit0 = false;

		public UserGlobalConfig() { }

		/// <summary>
		/// Only the sync setting differs from the defaults.
		/// </summary>
		public UserGlobalConfig(SyncIoControl syncIoControl)
		{
			Sync = syncIoControl;
		}

		/// <summary>
		/// Takes the named settings only; the five unused fields keep their zero or false defaults.
		/// </summary>
		public UserGlobalConfig(VmonTmonConfig vmonTmonConfig, VsenseSelect vsenseSelect, DDCOutputConfiguration ddcOutputConfiguration, bool disableSmbusTimeouts, SyncIoControl syncIoControl)
		{
			MonConfig = vmonTmonConfig;
			VSense = vsenseSelect;
			DDCOutput = ddcOutputConfiguration;
			DisableSmbusTimeouts = disableSmbusTimeouts;
			Sync = syncIoControl;
		}

		/// <summary>
		/// Full form used by Clone and by UserGlobalConfigMarshaler.unmarshal; it sets the two
		/// multi-bit unused fields directly rather than through their masking setters, and
		/// unmarshal already supplies values from 0 to 7 and from 0 to 3.
		/// </summary>
		public UserGlobalConfig(int unusedBits1513, VmonTmonConfig vmonTmonConfig, int unusedBits1110, VsenseSelect vsenseSelect, bool unusedBit7, DDCOutputConfiguration ddcOutputConfiguration, bool unusedBit5, bool disableSmbusTimeouts, bool unusedBit3, SyncIoControl syncIoControl, bool unusedBit0)
		{
			this.unusedBits1513 = unusedBits1513;
			MonConfig = vmonTmonConfig;
			this.unusedBits1110 = unusedBits1110;
			VSense = vsenseSelect;
			UnusedBit7 = unusedBit7;
			DDCOutput = ddcOutputConfiguration;
			UnusedBit5 = unusedBit5;
			DisableSmbusTimeouts = disableSmbusTimeouts;
			UnusedBit3 = unusedBit3;
			Sync = syncIoControl;
			UnusedBit0 = unusedBit0;
		}

		public int UnusedBits1513
		{
			get { return unusedBits1513; }
			// Keeps only the low three bits, which are bits 15 to 13 of the word; for example, 9
			// (binary 1001) becomes 1.
			set { unusedBits1513 = (value & 0x07); }
		}

		public VmonTmonConfig MonConfig
		{
			get { return vmonTmonConfig; }
			set { vmonTmonConfig = value; }
		}

		public int UnusedBits1110
		{
			get { return unusedBits1110; }
			// Keeps only the low two bits; for example, 6 becomes 2.
			set { unusedBits1110 = (value & 0x03); }
		}

		public VsenseSelect VSense
		{
			get { return vsenseSelect; }
			set { vsenseSelect = value; }
		}

		public bool UnusedBit7
		{
			get { return unusedBit7; }
			set { unusedBit7 = value; }
		}
		
		public DDCOutputConfiguration DDCOutput
		{
			get { return ddcOutputConfiguration; }
			set { ddcOutputConfiguration = value; }
		}

		public bool UnusedBit5
		{
			get { return unusedBit5; }
			set { unusedBit5 = value; }
		}

		public bool DisableSmbusTimeouts
		{
			get { return disableSmbusTimeouts; }
			set { disableSmbusTimeouts = value; }
		}

		public bool UnusedBit3
		{
			get { return unusedBit3; }
			set { unusedBit3 = value; }
		}

		public SyncIoControl Sync
		{
			get { return syncIoControl; }
			set { syncIoControl = value; }
		}

		public bool UnusedBit0
		{
			get { return unusedBit0; }
			set { unusedBit0 = value; }
		}

		/// <summary>
		/// True only when sync is INTERNAL_CLOCK_AND_OUTPUT_INTERNAL_CLOCK; every other sync value
		/// gives false.
		/// </summary>
		public bool IsMultiPhaseMaster
		{
			get { return syncIoControl == SyncIoControl.INTERNAL_CLOCK_AND_OUTPUT_INTERNAL_CLOCK; }
		}

		/// <summary>
		/// Copies all eleven fields into a new object, so changing the copy leaves this one alone.
		/// </summary>
		public UserGlobalConfig Clone()
		{
			return new UserGlobalConfig
			(
				UnusedBits1513,
				MonConfig,
				UnusedBits1110,
				VSense,
				UnusedBit7,
				DDCOutput,
				UnusedBit5,
				DisableSmbusTimeouts,
				UnusedBit3,
				Sync,
				UnusedBit0
			);
		}

		/// <summary>
		/// Returns a copy with only the sync setting replaced.
		/// </summary>
		public UserGlobalConfig CloneExceptSyncIoControl(SyncIoControl syncIoControl)
		{
			var cloned = Clone();
			cloned.Sync = syncIoControl;
			return cloned;
		}

		public override bool Equals(object obj)
		{
			// A null or an object of another type becomes null here, and the typed Equals turns
			// that into false.
			return Equals(obj as UserGlobalConfig);
		}

		public bool Equals(UserGlobalConfig other)
		{
			if (ReferenceEquals(other, null))
			{
				return false;
			}
			// Enum fields are compared with == through a lambda; the other fields use the
			// builder's own comparison.
			return new EqualsBuilder()
				.Append(unusedBits1513, other.unusedBits1513)
				.Append(vmonTmonConfig, other.vmonTmonConfig, (left, right) => left == right)
				.Append(unusedBits1110, other.unusedBits1110)
				.Append(vsenseSelect, other.vsenseSelect, (left, right) => left == right)
				.Append(unusedBit7, other.unusedBit7)
				.Append(ddcOutputConfiguration, other.ddcOutputConfiguration, (left, right) => left == right)
				.Append(unusedBit5, other.unusedBit5)
				.Append(disableSmbusTimeouts, other.disableSmbusTimeouts)
				.Append(unusedBit3, other.unusedBit3)
				.Append(syncIoControl, other.syncIoControl, (left, right) => left == right)
				.Append(unusedBit0, other.unusedBit0)
				.IsEquals;
		}

		public override int GetHashCode()
		{
			// Hashes the same eleven fields that Equals compares, so equal configs get the same
			// hash.
			return new HashCodeBuilder()
				.Append(unusedBits1513)
				.Append(vmonTmonConfig)
				.Append(unusedBits1110)
				.Append(vsenseSelect)
				.Append(unusedBit7)
				.Append(ddcOutputConfiguration)
				.Append(unusedBit5)
				.Append(disableSmbusTimeouts)
				.Append(unusedBit3)
				.Append(syncIoControl)
				.Append(unusedBit0)
				.GetHashCode();
		}

		public override string ToString()
		{
			return new ToStringBuilder(this)
				.Append("Unused bits 15 to 13", unusedBits1513)
				.Append("VMon/Tmon Config", vmonTmonConfig)
				.Append("Unused bits 11 to 10", unusedBits1110)
				.Append("Vsense Select", vsenseSelect)
				.Append("Unused bit 7", unusedBit7)
				.Append("DDC Output Configuration", ddcOutputConfiguration)
				.Append("Unused bit 5", unusedBit5)
				.Append("Disable SMBus Timeouts", disableSmbusTimeouts)
				.Append("Unused bit 3", unusedBit3)
				.Append("Sync IO Control", syncIoControl)
				.Append("Unused bit 0", unusedBit0)
				.ToString();
		}
	}
}
