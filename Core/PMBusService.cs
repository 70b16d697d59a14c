/*
 * Declares the PMBus access contract the core works through: opening the connection, selecting a
 * page, running single or batched operations, and reading or writing typed command values for a
 * target converter. Small enums for clock, monitor, sense and turn-off settings sit alongside it.
 * Most calls return an Option, and apart from Opened and Open every member takes an OnErrorAction.
 * Callers therefore get both a result wrapper and an error hook. Writes return Option<Nothing>, so
 * they carry no payload.
 */
using Melmetix.Core.Entity;
using Melmetix.Util;
using System;
using System.Collections.Generic;

namespace Melmetix.Core
{
    public interface PMBusService
    {
        bool Opened { get; }

        /// <summary>
        /// Opens the connection and returns any exception as an Option value.
        /// </summary>
        Option<System.Exception> Open();

        /// <summary>
        /// Returns an untyped Option, the same shape as the Func&lt;Option&lt;Object&gt;&gt;
        /// operations the Execute overloads take, so a page selection can be queued as one of those
        /// operations.
        /// </summary>
        Option<Object> SelectPage(PMBusTarget target, OnErrorAction onError);

        void DoubleCheckConverterOnline(PMBusTarget target, OnErrorAction onError);

        Option<string> readDeviceId(PMBusTarget target, OnErrorAction onError);

        /// <summary>
        /// Runs one operation against a raw slave address rather than a PMBusTarget.
        /// </summary>
        void Execute(byte slaveAddress, Func<Option<Object>> operation, OnErrorAction onError);

        /// <summary>
        /// Runs a list of operations for one target; the next overload takes the same list plus an
        /// OnSuccessOrFailure callback.
        /// </summary>
        void Execute(PMBusTarget target, List<Func<Option<Object>>> pmBusOperations, OnErrorAction onError);

        void Execute(PMBusTarget target, List<Func<Option<Object>>> pmBusOperations, OnErrorAction onError, OnSuccessOrFailure onSuccessOrFailure);

        Option<string> readString(PMBusTarget target, CommandWord query, OnErrorAction onError);

        Option<double> readDouble(PMBusTarget target, CommandWord query, OnErrorAction onError);

        Option<FaultLevel> readFaultLevel(PMBusTarget target, CommandWord query, bool isOverLimit, OnErrorAction onError);

        Option<ConverterOperation> readConverterOperation(PMBusTarget target, OnErrorAction onError);

        Option<OnOffConfig> readOnOffConfig(PMBusTarget target, OnErrorAction onError);

        Option<DDCConfig> readDDCConfig(PMBusTarget target, OnErrorAction onError);

        Option<UserGlobalConfig> readUserGlobalConfig(PMBusTarget target, OnErrorAction onError);

        Option<Nothing> write(PMBusTarget target, OnErrorAction onError, CommandWord command, Object value);

        /// <summary>
        /// The optional equality delegate defaults to null; it takes two objects and returns
        /// whether they match.
        /// </summary>
        Option<Nothing> writeAndVerifyByReadBack(PMBusTarget target, OnErrorAction onError, CommandWord command, Object value,
            Func<Object, Object, Boolean> equality = null);

        /// <summary>
        /// This overload takes a command with no value argument.
        /// </summary>
        Option<Nothing> write(PMBusTarget target, OnErrorAction onError, CommandWord command);

        Option<Nothing> writeConverterOperation(PMBusTarget target, OnErrorAction onError, ConverterOperation operation);

        Option<Nothing> writeOnOffConfig(PMBusTarget target, OnErrorAction onError, OnOffConfig config);

        Option<Nothing> writeDDCConfig(PMBusTarget target, OnErrorAction onError, DDCConfig config);

        Option<Nothing> writeUserGlobalConfig(PMBusTarget target, OnErrorAction onError, UserGlobalConfig config);
    }

    /// <summary>
    /// Four values, covering every two-bit pattern from 0x00 to 0x03.
    /// </summary>
    public enum SyncIoControl
    {
        INTERNAL_CLOCK = 0x00,
        INTERNAL_CLOCK_AND_OUTPUT_INTERNAL_CLOCK = 0x01,
        EXTERNAL_CLOCK = 0x02,
        UNUSED = 0x03,
    }

    public enum VmonTmonConfig
    {
        VMON = 0x00,
        TMON = 0x01,
    }

    /// <summary>
    /// Declared out of numeric order: OTHERWISE is 0x00, so default(VsenseSelect) is OTHERWISE, not
    /// BOTH_USES_VSEN0.
    /// </summary>
    public enum VsenseSelect
    {
        BOTH_USES_VSEN0 = 0x01,
        OTHERWISE = 0x00,
        UNUSED2 = 0x02,
        UNUSED3 = 0x03,
    }

    /// <summary>
    /// RAMP_DOWN is 0, so it is the default value of this enum.
    /// </summary>
    public enum TurnOffMode
    {
        RAMP_DOWN = 0,
        OFF_IMMEDIATELY = 1,
    }
}
