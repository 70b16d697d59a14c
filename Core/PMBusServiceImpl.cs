/*
 * Wraps a PMBus adapter with typed reads and writes, device-presence checks and multi-step command
 * execution. Each read passes a command to pmbus.read and casts the returned object to the
 * expected type inside map. Writes return Some(Nothing) on success and None on failure, and the
 * verified variants also read the value back and compare it. Execute runs steps in order; after a
 * step returns empty it either reports failure through the success/failure callback and stops, or
 * reads the device ID to confirm the converter still answers and throws ConverterOfflineException
 * if it does not.
 */
using System;
using System.Collections.Generic;
using Melmetix.Core.Entity;
using Melmetix.Core.Exceptions;
using Melmetix.Util;
using log4net;

namespace Melmetix.Core
{
    public class PMBusServiceImpl : PMBusService
    {
        /// <summary>
        /// readDeviceId treats any device ID that does not contain this substring as absent.
        /// </summary>
        public static readonly String DEVICE_ID_SIGNATURE = "ZL88";

        /// <summary>
        /// Becomes true only when the adapter's Open returns no exception. After that, Open returns
        /// None without calling the adapter again.
        /// </summary>
        private Boolean opened = false;
        private readonly ILog logger = LogManager.GetLogger(typeof(PMBusServiceImpl));
        private PMBusAdapter pmbus;

        public PMBusServiceImpl(PMBusAdapter pmbus)
        {
            this.pmbus = pmbus;
        }

        public Boolean Opened { get { return opened; } }

        /// <summary>
        /// An empty result means success, so the returned Option carries only a failure.
        /// </summary>
        public Option<Exception> Open()
        {
            if (opened)
            {
                return Op.None<Exception>();
            }
            Option<Exception> result = pmbus.Open();
            opened = result.isEmpty();
            return result;
        }

        public Option<Object> SelectPage(PMBusTarget target, OnErrorAction onError)
        {
            // Sends the PAGE command with the target's own page as the value.
            return pmbus.write(target, CommandWord.PAGE, target.TargetPage, onError);
        }

        /// <summary>
        /// This overload logs and throws without calling any error action. The overload taking
        /// onError reports the exception to it first.
        /// </summary>
        public void DoubleCheckConverterOnline(PMBusTarget target)
        {
            Option<String> result = readDeviceId(target, OnErrorAction.NULL);
            if (result.isEmpty())
            {
                logger.DebugFormat("Slave address 0x{0:X2} has become offline", target.SlaveAddress);
                throw new ConverterOfflineException(target);
            }
        }

        /// <summary>
        /// A read that succeeds but lacks the signature is turned into None, so a foreign device
        /// and a silent one look the same to callers. An empty read stays empty.
        /// </summary>
        public Option<String> readDeviceId(PMBusTarget target, OnErrorAction onError)
        {
            Option<String> deviceId = pmbus.read(target, CommandWord.DEVICE_ID, onError).map(s => (String)s);
            logger.DebugFormat("Device ID read and trimmed of the length byte: {0}", deviceId);
            if (!deviceId.isEmpty() && !deviceId.get().Contains(DEVICE_ID_SIGNATURE))
            {
                return Option<String>.None();
            }
            return deviceId;
        }

        /// <summary>
        /// Wraps a single operation in a one-item list aimed at the address with Page.BOTH.
        /// </summary>
        public void Execute(Byte slaveAddress, Func<Option<Object>> operation, OnErrorAction onError)
        {
            List<Func<Option<Object>>> steps = new List<Func<Option<Object>>>();
            steps.Add(operation);
            this.Execute(PMBusTarget.create(slaveAddress), steps, onError);
        }

        public void Execute(PMBusTarget target, List<Func<Option<Object>>> pmBusOperations, OnErrorAction onError)
        {
            Execute(target, pmBusOperations, onError, OnSuccessOrFailure.NULL);
        }

        /// <summary>
        /// Steps run in list order. A step that returns empty stops the run only when a real
        /// success/failure callback is given. Otherwise the converter is probed and the remaining
        /// steps still run if it answers. The success outcome is sent only after every step has run
        /// without stopping.
        /// </summary>
        public void Execute(PMBusTarget target, List<Func<Option<Object>>> pmBusOperations, OnErrorAction onError, OnSuccessOrFailure onSuccessOrFailure)
        {
            Option<Object> result;
            foreach (Func<Option<Object>> step in pmBusOperations)
            {
                result = step();
                logger.DebugFormat("Just executed step with result {0}", result);
                if (handleEmptyResultAndIfShouldTerminate(target, result, onError, onSuccessOrFailure))
                {
                    return;
                }
            }
            onSuccessOrFailure.Execute(new SuccessOrFailure(() => Nothing.instance()));
        }

        /// <summary>
        /// Returns true only for an empty result with a non-null callback. The callback gets a
        /// SuccessOrFailure whose producer throws the general exception when it is evaluated.
        /// </summary>
        private Boolean handleEmptyResultAndIfShouldTerminate(PMBusTarget target, Option<Object> result, OnErrorAction onError, OnSuccessOrFailure onSuccessOrFailure)
        {
            if (result.isEmpty())
            {
                if (!onSuccessOrFailure.isNull())
                {
                    GeneralLGA80DException exception = new GeneralLGA80DException("Command failed. Please check error list for details");
                    onSuccessOrFailure.Execute(new SuccessOrFailure(() => { throw exception; }));
                    return true;
                }
                // With no callback, an empty step is fatal only when the device ID check fails.
                // That check throws, and the exception propagates out of Execute.
                DoubleCheckConverterOnline(target, onError);
                return false;
            }
            return false;
        }

        public void DoubleCheckConverterOnline(PMBusTarget target, OnErrorAction onError)
        {
            // The probe reads with OnErrorAction.NULL, so the probe itself reports nothing. Only
            // the resulting offline exception is passed to the caller's onError before being
            // thrown.
            Option<String> result = readDeviceId(target, OnErrorAction.NULL);
            if (result.isEmpty())
            {
                ConverterOfflineException exception = new ConverterOfflineException(target);
                onError.Execute(exception);
                throw exception;
            }
        }

        public Option<String> readString(PMBusTarget target, CommandWord query, OnErrorAction onError)
        {
            // The cast in map assumes the adapter returns a String for this command. readDouble
            // makes the same assumption for Double.
            return pmbus.read(target, query, onError).map(x => (String)x);
        }

        public Option<Double> readDouble(PMBusTarget target, CommandWord query, OnErrorAction onError)
        {
            return pmbus.read(target, query, onError).map(x => (Double)x);
        }

        public Option<FaultLevel> readFaultLevel(PMBusTarget target, CommandWord query, Boolean isOverLimit, OnErrorAction onError)
        {
            Option<Object> result = pmbus.read(target, query, onError);
            return result.map(obj => {
                // The adapter returns a pair of levels for these commands. Item1 is chosen when
                // isOverLimit is true and Item2 otherwise.
                Tuple<FaultLevel, FaultLevel> bothLevels = (Tuple<FaultLevel, FaultLevel>)obj;
                return isOverLimit ? bothLevels.Item1 : bothLevels.Item2;
            });
        }

        public Option<ConverterOperation> readConverterOperation(PMBusTarget target, OnErrorAction onError)
        {
            return pmbus.read(target, CommandWord.OPERATION, onError).map(x => (ConverterOperation)x);
        }

        public Option<OnOffConfig> readOnOffConfig(PMBusTarget target, OnErrorAction onError)
        {
            return pmbus.read(target, CommandWord.ON_OFF_CONFIG, onError).map(x => (OnOffConfig)x);
        }

        public Option<DDCConfig> readDDCConfig(PMBusTarget target, OnErrorAction onError)
        {
            return pmbus.read(target, CommandWord.DDC_CONFIG, onError).map(x => (DDCConfig)x);
        }

        public Option<UserGlobalConfig> readUserGlobalConfig(PMBusTarget target, OnErrorAction onError)
        {
            return pmbus.read(target, CommandWord.USER_GLOBAL_CONFIG, onError).map(x => (UserGlobalConfig)x);
        }

        public Option<Nothing> write(PMBusTarget target, OnErrorAction onError, CommandWord command, Object value)
        {
            // A null value returns None without touching the bus.
            if (value == null)
            {
                logger.DebugFormat("Command {0} write failure for null value", command);
                return Option<Nothing>.None();
            }
            Option<Object> result = pmbus.write(target, command, value, onError);
            if (result.isEmpty())
            {
                logger.DebugFormat("Command {0} write failure for value {1}", command, ObjectFormatter.Format(value));
                // Mapping an empty Option keeps it empty and only changes its element type to
                // Nothing.
                return result.map(x => Nothing.instance());
            }
            return Option<Nothing>.Some(Nothing.instance());
        }

        /// <summary>
        /// Writes the value and then reads the same command back. A match returns Some. An empty
        /// read-back or a mismatch reports a COMMAND ConverterException to onError and returns
        /// None.
        /// </summary>
        public Option<Nothing> writeAndVerifyByReadBack(PMBusTarget target, OnErrorAction onError, CommandWord command, Object value, Func<Object, Object, Boolean> equality = null)
        {
            if (value == null)
            {
                logger.DebugFormat("Command {0} write failure for null value", command);
                return Option<Nothing>.None();
            }
            Option<Object> result = pmbus.write(target, command, value, onError);
            if (result.isEmpty())
            {
                logger.DebugFormat("Command {0} write failure for value {1}", command, ObjectFormatter.Format(value));
                return result.map(x => Nothing.instance());
            }

            Option<Object> readBack = pmbus.read(target, command, onError);
            // The default compares with readBack.Equals(value), so the Equals of the type the
            // adapter returns decides the match.
            Func<Object, Object, Boolean> equals = equality != null ? equality : (a, b) => a.Equals(b);
            if (!readBack.isEmpty() && equals(readBack.get(), value))
            {
                return Option<Nothing>.Some(Nothing.instance());
            }
            ConverterException exception = new ConverterException(ErrorType.COMMAND, target, command);
            onError.Execute(exception);
            logger.DebugFormat("Writing command {0} fails during readback check. Expected: {1} but was {2}", command, ObjectFormatter.Format(value), readBack);
            return Option<Nothing>.None();
        }

        public Option<Nothing> write(PMBusTarget target, OnErrorAction onError, CommandWord command)
        {
            // Sends the command with Nothing.instance() as its value for commands that carry no
            // data.
            return pmbus.write(target, command, Nothing.instance(), onError).map(x => Nothing.instance());
        }

        public Option<Nothing> writeConverterOperation(PMBusTarget target, OnErrorAction onError, ConverterOperation operation)
        {
            // Each typed writer below uses the read-back check with default equality.
            return writeAndVerifyByReadBack(target, onError, CommandWord.OPERATION, operation, null);
        }

        public Option<Nothing> writeOnOffConfig(PMBusTarget target, OnErrorAction onError, OnOffConfig config)
        {
            return writeAndVerifyByReadBack(target, onError, CommandWord.ON_OFF_CONFIG, config, null);
        }

        public Option<Nothing> writeDDCConfig(PMBusTarget target, OnErrorAction onError, DDCConfig config)
        {
            return writeAndVerifyByReadBack(target, onError, CommandWord.DDC_CONFIG, config, null);
        }

        public Option<Nothing> writeUserGlobalConfig(PMBusTarget target, OnErrorAction onError, UserGlobalConfig config)
        {
            return writeAndVerifyByReadBack(target, onError, CommandWord.USER_GLOBAL_CONFIG, config, null);
        }
    }
}
