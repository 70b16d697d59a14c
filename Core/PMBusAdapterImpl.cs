/*
 * Implements PMBus reads and writes over an I2C wrapper. Each request resolves its command byte
 * through the command set, runs the transfer under a shared retry loop, and converts between raw
 * bytes and typed values with the command set's marshalers. Transfer failures are reported through
 * the caller's OnErrorAction instead of being thrown. Results come back as Option values, where
 * None means the operation gave up.
 */
using System;
using Melmetix.Core.Entity;
using Melmetix.Core.Exceptions;
using Melmetix.Util;
using log4net;

namespace Melmetix.Core
{
    public class PMBusAdapterImpl : PMBusAdapter
    {
        private static readonly ILog logger =
            LogManager.GetLogger(typeof(PMBusAdapterImpl));

        public static readonly string DEVICE_ID_SIGNATURE = "ZL8800";

        private CommandSet commandSet;
        /// <summary>
        /// The maximum number of attempts per read or write, counting the first; a value of 1 or
        /// less allows a single attempt.
        /// </summary>
        private int retry;
        private PMBusI2CWrapper pmbus;

        public PMBusAdapterImpl(CommandSet commandSet, int retry, PMBusI2CWrapper pmbus)
        {
            this.commandSet = commandSet;
            this.retry = retry;
            this.pmbus = pmbus;
        }

        /// <summary>
        /// Any exception from opening the wrapper is returned instead of thrown; None means the
        /// adapter opened.
        /// </summary>
        public Option<Exception> Open()
        {
            try
            {
                pmbus.Open();
                return Option<Exception>.None();
            }
            catch (Exception e)
            {
                return Option<Exception>.Some(e);
            }
        }

        public Option<object> read(PMBusTarget target, CommandWord query, OnErrorAction onError)
        {
            byte command = commandSet.GetCommandByte(query);
            // The byte count requested from the device comes from the command set, and the raw
            // reply is unmarshaled for the same query.
            ushort length = commandSet.GetLength(query);

            SuccessOrFailure result = untilSucceeded(target, query, onError, () => {

                if (logger.IsDebugEnabled)
                    logger.DebugFormat("Going to read {0} from {1}", query, target);
                byte[] data = pmbus.Read(target.SlaveAddress, command, length);
                if (logger.IsDebugEnabled)
                    logger.DebugFormat("Just read {0} from {1}", query, target);
                return data;
            }, ErrorType.QUERY);
            if (result.Succeeded)
            {
                byte[] rawData = (byte[])result.Result;
                return Option<object>.Some(commandSet.Unmarshal(query, rawData));
            }
            else
            {
                // After the retries run out, the caller is notified again with TOO_MANY_RETRIES,
                // on top of the QUERY error already reported for each failed attempt.
                onError.Execute(new ConverterException(ErrorType.TOO_MANY_RETRIES, target, query));
                return Option<object>.None();
            }
        }

        private SuccessOrFailure untilSucceeded(PMBusTarget target,
            CommandWord command, OnErrorAction onError, Func<object> f, ErrorType errorType)
        {
            SuccessOrFailure result = new SuccessOrFailure(f);
            return untilSucceeded(target, command, onError, errorType, result, 1);
        }

        /// <summary>
        /// A recursive retry: every failed result reports one error of errorType, then retries
        /// until hasTried reaches retry. With retry 3 and a dead device, three attempts fail and
        /// onError runs three times before the failure is returned.
        /// </summary>
        private SuccessOrFailure untilSucceeded(PMBusTarget target,
            CommandWord command, OnErrorAction onError, ErrorType errorType,
            SuccessOrFailure result, int hasTried)
        {
            if (result.Succeeded)
                return result;
            onError.Execute(new ConverterException(errorType, target, command));
            if (hasTried >= retry)
                return result;
            return untilSucceeded(target, command, onError, errorType, result.Retry(), hasTried + 1);
        }

        public Option<object> write(PMBusTarget target, CommandWord command, object data, OnErrorAction onError)
        {
            // Command lookup and marshaling sit inside the retried function, so they are repeated
            // on every attempt.
            Func<object> func =
                () => {
                    logger.DebugFormat("Before GetCommandByte({0})", command);
                    byte commandByte = commandSet.GetCommandByte(command);
                    logger.Debug("Before marshaling");
                    logger.DebugFormat("Going to marshal data {0}", ObjectFormatter.Format(data));
                    byte[] commandData = commandSet.Marshal(command, data);
                    logger.DebugFormat("Marshal({0}) ==> {1}", ObjectFormatter.Format(data),
                        ByteArray.ToBEString(commandData));
                    pmbus.Write(target.SlaveAddress, commandByte, commandData);

                    return Nothing.instance();
                };
            if (logger.IsDebugEnabled)
                logger.DebugFormat("Going to write {0} from {1} with data {2}", command, target, ObjectFormatter.Format(data));
            SuccessOrFailure result = untilSucceeded(target, command, onError, func, ErrorType.COMMAND);
            if (logger.IsDebugEnabled) {
                string printResult = result.Succeeded ? "Succeeded" : string.Format("Failed: {0}", result.Error.Message);
                logger.DebugFormat("Just written {0} from {1} with data {2} with result {3}", 
                    command, target, ObjectFormatter.Format(data), printResult);
            }
            if (!result.Succeeded)
            {
                onError.Execute(new ConverterException(ErrorType.COMMAND, target, command));
                return Option<object>.None();
            }

            // Success carries the Nothing value, since a write has no value of its own to return.
            return Option<object>.Some(Nothing.instance());
        }
    }
}
