/*
 * Selects the user store or the default store when saving or restoring converter settings over
 * PMBus. The constructor flag picks the command word: STORE_USER_ALL and RESTORE_USER_ALL for the
 * user store, the DEFAULT variants otherwise. Both public write methods go through WriteCommand,
 * which sends the command and then blocks the calling thread.
 */
using Melmetix.Core.Entity;
using Melmetix.Util;

namespace Melmetix.Core
{
    public class SettingsStore
    {
        /// <summary>
        /// Time in milliseconds waited after each store or restore command.
        /// </summary>
        private static int LONG_COMMAND_DELAY_MS = 100;

        private bool isUserStore;

        public SettingsStore(bool isUserStore = true)
        {
            this.isUserStore = isUserStore;
        }
        public bool IsUserStore()
        {
            return isUserStore;
        }

        public override string ToString()
        {
            if (isUserStore)
            {
                return "USER_STROE";
            }
            else
            {
                return "DEFAULT_STORE";
            }
        }

        public Option<Nothing> WriteSetCommand(PMBusService pmbus, PMBusTarget target, OnErrorAction onError)
        {
            return WriteCommand(pmbus, target, onError, SetCommand);
        }

        private Option<Nothing> WriteCommand(PMBusService pmbus, PMBusTarget target, OnErrorAction onError, CommandWord command)
        {
            // The sleep runs whether the write succeeded or failed, and the write's result is
            // returned unchanged afterwards.
            Option<Nothing> ret = pmbus.write(target, onError, command);
            System.Threading.Thread.Sleep(LONG_COMMAND_DELAY_MS);
            return ret;
        }

        private CommandWord SetCommand
        {
            get
            {
                if (isUserStore)
                {
                    return CommandWord.STORE_USER_ALL;
                }
                return CommandWord.STORE_DEFAULT_ALL;
            }
        }


        public Option<Nothing> WriteRestoreCommand(PMBusService pmbus, PMBusTarget target, OnErrorAction onError)
        {
            return WriteCommand(pmbus, target, onError, RestoreCommand);
        }

        private CommandWord RestoreCommand
        {
            get
            {
                if (isUserStore)
                {
                    return CommandWord.RESTORE_USER_ALL;
                }
                return CommandWord.RESTORE_DEFAULT_ALL;
            }
        }

    }
}
