/*
 * Edits a power architecture, which is a list of per-converter rail settings, by producing new
 * helpers instead of changing the current one. The constructor copies and sorts the converters so
 * that those sharing a rail sit together, and each edit (MasterChanged, RailCreated) clones the
 * list, rewrites it and returns a new helper. Converters are grouped into rails by
 * DDCConfigA.RailId. PhasesInRail holds one less than the phase count, and each converter
 * contributes two phases, A and B. Index queries return None when out of range, but RailCreated
 * does no checks of its own and assumes RailToBeCreated has already accepted the selection.
 */
using Melmetix.Core.Entity;
using Melmetix.Core.Model;
using Melmetix.Util;

using System;
using System.Collections.Generic;

namespace Melmetix.Core
{
    /// <summary>Allows to manipulate a PowerArchitecture settings in same way as the power configurator does</summary>
    public class PowerArchitectureConfigurationEditHelper
    {
        //Class invariants:
        //* configuration indices correspond to indices in this class
            
        /** Represents object state */
        private PowerArchitectureConfiguration configuration;

        /// <param name="configuration">configuration being edited. It's copied by the constructor</param>
        public PowerArchitectureConfigurationEditHelper(PowerArchitectureConfiguration configuration)
        {
            // The sorted list, not the caller's order, becomes the stored configuration, so
            // callers must re-read indices from this helper.
            List<RailConverterConfiguration> sortedRailConfigurations = SortedRailConverterConfigurations(configuration);
            this.configuration = new PowerArchitectureConfiguration(sortedRailConfigurations);
        }

        /// <summary>Sorts the converter configurations so that converters
        /// from same rail are grouped together</summary>
        /// <returns>Sorted rail configurations</returns>
        private List<RailConverterConfiguration> SortedRailConverterConfigurations(PowerArchitectureConfiguration configuration)
        {
            // Sorting works on this copy, so the caller's configuration keeps its order.
            List<RailConverterConfiguration> railConfigurations = configuration.CopyOfAll;
            List<RailMaster> railMasters = FindRailMasters(configuration);
            // The comparer is given the sorted masters, and its grouping rule lives in
            // RailConverterConfigurationComparer.
            RailConverterConfigurationComparer comparer = new RailConverterConfigurationComparer(railMasters);

            railConfigurations.Sort(comparer);

            return railConfigurations;
        }

        private List<RailMaster> FindRailMasters(PowerArchitectureConfiguration configuration)
        {
            // Builds one RailMaster per converter whose sync mode marks it as a clock source.
            int count = configuration.Count;
            List<RailMaster> masters = new List<RailMaster>();

            for (int i = 0; i < count; ++i)
            {
                RailConverterConfiguration config = configuration[i];
                if (isMaster(configuration[i]))
                {
                    masters.Add(extractRailMaster(config));
                }
            }

            // Ordering follows RailMaster's own comparison.
            masters.Sort();

            return masters;
        }

        private bool isMaster(RailConverterConfiguration c)
        {
            // Both internal-clock modes count as master, so single-converter rails (set to
            // INTERNAL_CLOCK elsewhere in this class) are listed too, while EXTERNAL_CLOCK
            // converters are slaves.
            SyncIoControl sync = c.UserGlobalConfig.Sync;
            return sync == SyncIoControl.INTERNAL_CLOCK ||
                   sync == SyncIoControl.INTERNAL_CLOCK_AND_OUTPUT_INTERNAL_CLOCK;
        }

        private RailMaster extractRailMaster(RailConverterConfiguration c)
        {
            byte masterAddress = c.SlaveAddress;
            // The rail identity and size come from the A side only, which is also the side the
            // rest of this class uses to decide rail membership.
            Rail rail = new Rail(c.DDCConfigA.RailId, c.DDCConfigA.PhasesInRail);
            return new RailMaster(rail, masterAddress);
        }

        /// <returns> edited configuration</returns>
        public PowerArchitectureConfiguration Configuration
        {
            get { return configuration; }
        }

        /// <param name="index">index of rail converter config</param>
        /// <returns> data of converter at given index</returns>
        public Option<RailConverterConfiguration> this[int index]
        {
            get
            {
                // Any index outside 0..Count-1, negative ones included, gives None instead of
                // throwing, and every per-index query below relies on this.
                if (index >= 0 && index < configuration.Count)
                {
                    return Op.Some(configuration[index]);
                }
                return Op.None<RailConverterConfiguration>();
            }
        }

        /// <returns> count of converters known</returns>
        public int Count
        {
            get { return configuration.Count; }
        }

        /// <param name="index">converter index</param>
        /// <returns>converter slave address at given index</returns> 
        public Option<byte> SlaveAddress(int index)
        {
            // Returns None for a bad index, and the same holds for the other per-index queries.
            return this[index].map((RailConverterConfiguration c) => c.SlaveAddress);
        }

        /// <param name="index">converter index</param>
        /// <returns>whether the converter belongs to multiconverter rail (GUI uses this for highlighting)</returns>
        public Option<bool> DoesNotBelongToMultiConverterRail(int index)
        {
            // A PhasesInRail of 0 or 1 means at most two phases, which one converter's A and B can
            // cover, so this gives true; a value of 3 (four phases) gives false.
            return this[index].map((RailConverterConfiguration c) => c.DDCConfigA.PhasesInRail <= 1);
        }

        /// <summary>Whether the converter is multiphase master</summary>
        /// <param name="index">converter index</param>
        /// <returns> whether at given place is a master for a multiphase rail</returns>
        public Option<bool> IsMultiPhaseMaster(int index)
        {
            return this[index].map((RailConverterConfiguration c) =>
            {
                // Reads the stored flag directly, unlike isMaster, which derives master status
                // from Sync.
                return c.UserGlobalConfig.IsMultiPhaseMaster;
            });
        }

        /// <param name="index">converter index</param>
        /// <returns>Whether the converter is slave</returns>
        public Option<bool> IsSlave(int index)
        {
            // Only EXTERNAL_CLOCK counts as slave, so INTERNAL_CLOCK single-converter rails are
            // neither slaves nor multiphase masters.
            return this[index].map((RailConverterConfiguration c) => c.UserGlobalConfig.Sync == SyncIoControl.EXTERNAL_CLOCK);
        }


        /// <param name="index">converter index</param>
        /// <returns> Number of phases in rail of converter at given place</returns>
        public Option<int> PhasesInRailCount(int index)
        {
            // Converts the stored maximum phase id into a count, for example PhasesInRail 3
            // becomes 4 phases.
            return this[index].map((RailConverterConfiguration c) => c.DDCConfigA.PhasesInRail + 1);
        }

        /// <summary>Creates new helper with master slave being swapped</summary>
        /// <param name="index"> index of slave converter</param>
        /// <returns> new editing helper</returns>
        public PowerArchitectureConfigurationEditHelper MasterChanged(int index)
        {
            // Works on a clone so that this helper's configuration stays as it was.
            List<RailConverterConfiguration> newConfigurations = configuration.Clone().CopyOfAll;
            RailConverterConfiguration newSlave = newConfigurations[index];

            int railId = newSlave.DDCConfigA.RailId;
            // Looks up the converter on the same rail that carries the multiphase-master flag; the
            // returned index is not used here.
            Tuple<RailConverterConfiguration, int> pair = FindMaster(newConfigurations, newSlave, railId);
            RailConverterConfiguration newMaster = pair.Item1;

            // The selected converter is passed as SwapMasterSlave's newMaster parameter, so it
            // receives the master sync mode and the found master receives EXTERNAL_CLOCK.
            SwapMasterSlave(newSlave, newMaster);

            PowerArchitectureConfiguration newConfiguration = new PowerArchitectureConfiguration(newConfigurations);

            // The new helper re-sorts the result, so indices may shift after the roles change.
            return new PowerArchitectureConfigurationEditHelper(newConfiguration);
        }


        /// <summary>
        /// Returns (null, -1) when no flagged master is on the rail; the loop bound is this
        /// helper's Count, which matches configs because configs is cloned from it.
        /// </summary>
        private Tuple<RailConverterConfiguration, int> FindMaster(List<RailConverterConfiguration> configs,RailConverterConfiguration slave, int railId)
        {
            RailConverterConfiguration master = null;
            int masterIndex = -1;

            for (int i = 0; i < Count; ++i)
            {
                RailConverterConfiguration config = configs[i];
                if (config.UserGlobalConfig.IsMultiPhaseMaster && config.DDCConfigA.RailId == railId)
                {
                    master = config;
                    masterIndex = i;
                    break;
                }
            }

            // Only the first match in list order is returned.
            return Tuple.Create(master, masterIndex);
        }


        private void SwapMasterSlave(RailConverterConfiguration newMaster, RailConverterConfiguration newSlave)
        {
            // Sync values are set on the existing objects in the list, not on copies.
            newMaster.UserGlobalConfig.Sync = SyncIoControl.INTERNAL_CLOCK_AND_OUTPUT_INTERNAL_CLOCK;
            newSlave.UserGlobalConfig.Sync = SyncIoControl.EXTERNAL_CLOCK;

            // Phase ids move together with the roles, so the new master takes the old master's
            // phase numbers and the old master takes the slave's.
            SwapRailPhases(newMaster, newSlave);
        }

        /// <summary>
        /// Exchanges both the A and B phase ids of c1 and c2; rail ids and every other field stay
        /// as they were.
        /// </summary>
        private void SwapRailPhases(RailConverterConfiguration c1, RailConverterConfiguration c2)
        {
            int phaseIdA = c1.DDCConfigA.PhaseId;
            int phaseIdB = c1.DDCConfigB.PhaseId;

            c1.DDCConfigA.PhaseId = c2.DDCConfigA.PhaseId;
            c1.DDCConfigB.PhaseId = c2.DDCConfigB.PhaseId;

            c2.DDCConfigA.PhaseId = phaseIdA;
            c2.DDCConfigB.PhaseId = phaseIdB;
        }

        /// <summary>shows whether given series of converters can represent a new rail or might have failed to do so</summary>
        /// <param name="selectedIndices"></param>
        /// <returns>Some, if rail creation was correct, None otherwise. Some value is rail number to be created</returns>
        public Option<int> RailToBeCreated(List<int> selectedIndices)
        {
            // The checks run in order, and the first failing one gives None: an empty selection, a
            // bad index, mixed model types, or a selection that already exactly fills its own
            // rail.
            if (selectedIndices.Count == 0)
            {
                return Op.None<int>();
            }
            if (!allIndicesValid(selectedIndices))
            {
                return Op.None<int>();
            }
            if (selectedIndicesHaveDifferentModelTypes(selectedIndices))
            {
                return Op.None<int>();
            }
            // Recreating a rail that already contains exactly these converters would change
            // nothing, so that selection is rejected.
            if (selectedIndicesFormARailOfCorrespondingSize(selectedIndices))
            {
                return Op.None<int>();
            }
            // A single converter whose A and B phases are on separate one-phase rails will be
            // merged into one two-phase rail, so 2 is reported.
            if (selectedIs1Phase(selectedIndices))
            {
                return Op.Some(2);
            }
            // A single two-phase converter will be split into one-phase rails, so 1 is reported.
            if (selectedIs2Phase(selectedIndices))
            {
                return Op.Some(1);
            }
            // Otherwise each converter adds two phases, for example 3 selected converters give 6;
            // a single converter with PhasesInRail above 1 also lands here and gives 2.
            return Op.Some(selectedIndices.Count * 2);
        }

        /// <summary>
        /// Stops at the first out-of-range index; an empty list gives true, but RailToBeCreated
        /// rejects that case earlier.
        /// </summary>
        private bool allIndicesValid(List<int> selectedIndices)
        {
            bool allValid = true;
            foreach (var index in selectedIndices)
            {
                if (index < 0 || index >= Count)
                {
                    allValid = false;
                    break;
                }
            }
            return allValid;

        }

        /// <summary>
        /// Compares each model with the first one using Equals and reports true as soon as one
        /// differs.
        /// </summary>
        private bool selectedIndicesHaveDifferentModelTypes(List<int> selectedIndices)
        {
            int selectedCount = selectedIndices.Count;
            bool sameType = true;
            Option<ConverterModelType> previousModel = Op.None<ConverterModelType>();

            for (int i = 0; i < selectedCount; ++i)
            {
                ConverterModelType currentModel = configuration[selectedIndices[i]].ModelType;
                if (previousModel.isEmpty())
                {
                    previousModel = Op.Some(currentModel);
                }
                else if (!previousModel.get().Equals(currentModel))
                {
                    sameType = false;
                    break;
                }
            }

            return !sameType;
        }
        private bool selectedIndicesFormARailOfCorrespondingSize(List<int> selectedIndices)
        {
            // A single converter never counts as already forming its rail, so split and merge
            // requests for one converter get past this check.
            if (selectedIndices.Count == 1)
            {
                return false;
            }

            // Both conditions must hold: every converter is on the same rail, and their count
            // exactly fills that rail.
            return selectedIndicesAllBelongToSameRail(selectedIndices) && selectedIndicesHaveCorrespondingRailSize(selectedIndices);
        }

        /// <summary>
        /// Membership is judged by DDCConfigA.RailId against the first selected converter.
        /// </summary>
        private bool selectedIndicesAllBelongToSameRail(List<int> selectedIndices)
        {
            int selectedCount = selectedIndices.Count;
            Option<int> previousRailId = Op.None<int>();
            bool sameRail = true;

            for (int i = 0; i < selectedCount; ++i)
            {
                if (previousRailId.isEmpty())
                {
                    previousRailId = Op.Some(configuration[selectedIndices[i]].DDCConfigA.RailId);
                }
                else if (previousRailId.get() != configuration[selectedIndices[i]].DDCConfigA.RailId)
                {
                    sameRail = false;
                    break;
                }
            }

            return sameRail;
        }

        /// <summary>
        /// Uses the first converter's rail size, which is valid because the same-rail check has
        /// already passed; for example, 2 converters on a rail with PhasesInRail 3 give 4 == 4, so
        /// they already form it.
        /// </summary>
        private bool selectedIndicesHaveCorrespondingRailSize(List<int> selectedIndices)
        {
            int firstIndex = selectedIndices[0];
            int phasesInRail = configuration[firstIndex].DDCConfigA.PhasesInRail;

            return selectedIndices.Count*2 == phasesInRail + 1;
        }

        private bool selectedIs1Phase(List<int> selectedIndices)
        {
            // PhasesInRail 0 means the converter's A phase is on a one-phase rail.
            return selectedIndices.Count==1 && configuration[selectedIndices[0]].DDCConfigA.PhasesInRail == 0;
        }

        private bool selectedIs2Phase(List<int> selectedIndices)
        {
            return selectedIndices.Count == 1 && configuration[selectedIndices[0]].DDCConfigA.PhasesInRail == 1;
        }

        /// <summary>Creates new helper containing given indices as a new rail</summary>
        /// <param name="selectedIndices">indices already recognized as belonging to same rail</param>
        /// <returns>new editing helper</returns>
        public PowerArchitectureConfigurationEditHelper RailCreated(List<int> selectedIndices)
        {
            // Only the first index decides which branch runs.
            int index = selectedIndices[0];
            RailConverterConfiguration railConfig = configuration[index];

            // A single two-phase converter is split into two one-phase rails.
            if (selectedIndices.Count == 1 && railConfig.DDCConfigA.PhasesInRail == 1)
            {
                return onePhaseRailsCreated(selectedIndices);

            }
            // Any other single converter is merged into its own two-phase rail.
            if (selectedIndices.Count==1)
            {
                return twoPhaseRailsCreated(selectedIndices);
            }
            return multiConverterRailsCreated(selectedIndices);
        }

        private PowerArchitectureConfigurationEditHelper twoPhaseRailsCreated(List<int> selectedIndices)
        {
            int index = selectedIndices[0];
            RailConverterConfiguration oldConfig = configuration[index];
            byte slaveAddress = oldConfig.SlaveAddress;
            ConverterModelType modelType = oldConfig.ModelType;
            int oldRailId = oldConfig.DDCConfigA.RailId;
            // Computed from this helper's configuration before any change, and -1 when all ids up
            // to MAX_RAIL_ID are in use.
            int freshRailId = findFirstUnused();
            // Phases 0 and 1 on the same rail with maximum phase id 1 form the two-phase layout.
            DDCConfig ddcConfigA = new DDCConfig(phaseIdA: 0, railId: oldRailId, maxRailPhaseId: 1);
            DDCConfig ddcConfigB = new DDCConfig(phaseIdA: 1, railId: oldRailId, maxRailPhaseId: 1);
            // INTERNAL_CLOCK lets the converter run on its own clock as a standalone rail.
            UserGlobalConfig userGlobalConfig = oldConfig.UserGlobalConfig.CloneExceptSyncIoControl(SyncIoControl.INTERNAL_CLOCK);

            RailConverterConfiguration newConfig = new RailConverterConfiguration(slaveAddress, modelType, ddcConfigA, ddcConfigB, userGlobalConfig);
            List<RailConverterConfiguration> newConfigs = configuration.Clone().CopyOfAll;
            // Moves every converter of the old rail, the selected one included, to the fresh id;
            // the next line then puts the selected converter back on the old id with its new
            // settings.
            changeRailId(oldRailId, freshRailId, newConfigs);
            newConfigs[index] = newConfig;
            // The converters that remain under the fresh id have just lost a member, so their rail
            // is shrunk and, if it still has more than two phases, gets a new master.
            reduceRailSize(newConfigs, freshRailId);

            return new PowerArchitectureConfigurationEditHelper(new PowerArchitectureConfiguration(newConfigs));
        }

        /// <summary>
        /// Replaces matching entries with clones instead of editing them, so objects shared with
        /// other lists keep their rail ids.
        /// </summary>
        private void changeRailId(int oldRailId, int newRailId, List<RailConverterConfiguration> changed)
        {
            int count = changed.Count;
            for (int i = 0; i < count; ++i)
            {
                if (changed[i].DDCConfigA.RailId == oldRailId)
                {
                    RailConverterConfiguration newConfig = changed[i].Clone();
                    newConfig.DDCConfigA = newConfig.DDCConfigA.CloneWithDifferentRail(newRailId);
                    newConfig.DDCConfigB = newConfig.DDCConfigB.CloneWithDifferentRail(newRailId);
                    changed[i] = newConfig;
                }
            }
            
        }

        private PowerArchitectureConfigurationEditHelper onePhaseRailsCreated(List<int> selectedIndices)
        {
            // Splits the converter: A keeps its current rail as phase 0 of a one-phase rail, and B
            // moves to the lowest free rail id, also as phase 0.
            int index = selectedIndices[0];
            RailConverterConfiguration railConfig = configuration[index];

            byte slaveAddress = railConfig.SlaveAddress;
            ConverterModelType modelType = railConfig.ModelType;
            DDCConfig ddcConfigA = new DDCConfig(phaseIdA: 0, railId: railConfig.DDCConfigA.RailId, maxRailPhaseId: 0);
            DDCConfig ddcConfigB = new DDCConfig(phaseIdA: 0, railId: findFirstUnused(), maxRailPhaseId: 0);
            UserGlobalConfig userGlobalConfig = railConfig.UserGlobalConfig.CloneExceptSyncIoControl(SyncIoControl.INTERNAL_CLOCK);

            RailConverterConfiguration newConfig = new RailConverterConfiguration(slaveAddress, modelType, ddcConfigA, ddcConfigB, userGlobalConfig);
            List<RailConverterConfiguration> newConfigs = configuration.Clone().CopyOfAll;
            newConfigs[index] = newConfig;

            return new PowerArchitectureConfigurationEditHelper(new PowerArchitectureConfiguration(newConfigs));
        }

        /// <summary>
        /// Scans ids from 0 up to MAX_RAIL_ID and returns the first one that no converter uses on
        /// either its A or B side, or -1 if all are taken.
        /// </summary>
        private int findFirstUnused()
        {
            int foundRailId = -1;
            for (int i = 0; i <= MAX_RAIL_ID; ++i)
            {
                if (!railIdInUse(i))
                {
                    foundRailId = i;
                    break;
                }
            }
            return foundRailId;
        }

        /// <summary>
        /// Checks both DDC sides, because a split converter occupies two rail ids.
        /// </summary>
        private bool railIdInUse(int railId)
        {
            int configCount = Count;
            bool found = false;

            for (int i = 0; i < configCount; ++i)
            {
                if (configuration[i].DDCConfigA.RailId == railId || configuration[i].DDCConfigB.RailId == railId)
                {
                    found = true;
                    break;
                }
            }
            return found;
        }

        private PowerArchitectureConfigurationEditHelper multiConverterRailsCreated(List<int> selectedIndices)
        {
            // Chosen before any converter is moved, so it is free in the current configuration.
            int freshRailId = findFirstUnused();
            List<RailConverterConfiguration> newConfigs = configuration.Clone().CopyOfAll;

            // The maximum phase id for two phases per converter, for example 3 converters give 5,
            // meaning phases 0 to 5.
            int phasesInRail = selectedIndices.Count * 2 - 1;
            for (int i = 0; i < selectedIndices.Count; ++i)
            {
                AssignNewRail(newConfigs, selectedIndices[i], freshRailId, phasesInRail);
            }

            // The member with the lowest slave address becomes master with phases A=0 and B=3 in
            // the 3-converter example.
            RailMaster newMaster = nominateNewMaster(newConfigs, freshRailId, phasesInRail);

            // The other members become slaves with A phases 1, 2 and B phases 4, 5, in list order.
            rearrangeSlaves(newConfigs, newMaster);

            return new PowerArchitectureConfigurationEditHelper(new PowerArchitectureConfiguration(newConfigs));
        }

        /// <summary>
        /// Changes the entry's DDCConfigA in place, then shrinks the rail the converter has left;
        /// because the rail id is changed first, the moved converter is no longer counted in its
        /// old rail.
        /// </summary>
        private void AssignNewRail(List<RailConverterConfiguration> configs, int index, int railId, int phasesInRail)
        {
            RailConverterConfiguration converterConfig = configs[index];
            int oldRailId = converterConfig.DDCConfigA.RailId;

            converterConfig.DDCConfigA = converterConfig.DDCConfigA.CloneWithDifferentRail(railId);

            reduceRailSize(configs, oldRailId);
        }

        /// <summary>
        /// Reduces the size of the rail with given id to size appropriate for the current number of converters
        /// </summary>
        private void reduceRailSize(List<RailConverterConfiguration> configs, int railId)
        {
            // Matching uses DDCConfigA.RailId, and every matching converter is reduced through the
            // DDCConfig clone methods.
            int count = configs.Count;
            // Stays -1 if no converter is on the rail, and CorrectReducedRail then does nothing.
            int phasesInRail = -1;

            for (int i = 0; i < count; ++i)
            {
                RailConverterConfiguration config = configs[i];

                if (config.DDCConfigA.RailId == railId)
                {
                    config.DDCConfigA = config.DDCConfigA.CloneWithReducedRailSize(2);
                    config.DDCConfigB = config.DDCConfigB.CloneWithReducedRailSize(2);

                    // If the reduction leaves a two-phase converter, it is rewritten to the
                    // standard layout before its size is read.
                    Correct2PhaseRail(config);
                    // The size of the last matching converter is the one used for re-mastering.
                    phasesInRail = config.DDCConfigA.PhasesInRail;
                }
            }

            // Runs after all members are reduced, so master selection sees the final rail sizes.
            CorrectReducedRail(configs, railId, phasesInRail);
        }

        private void Correct2PhaseRail(RailConverterConfiguration config)
        {
            // Only acts on rails with maximum phase id 1: it sets phases 0 and 1 on that rail and
            // switches the converter to its own clock.
            if (config.DDCConfigA.PhasesInRail == 1)
            {
                int railId = config.DDCConfigA.RailId;
                config.DDCConfigA = new DDCConfig(phaseIdA: 0, railId: railId, maxRailPhaseId: 1);
                config.DDCConfigB = new DDCConfig(phaseIdA: 1, railId: railId, maxRailPhaseId: 1);
                config.UserGlobalConfig = config.UserGlobalConfig.CloneExceptSyncIoControl(SyncIoControl.INTERNAL_CLOCK);
            }
        }

        /// <summary>
        /// reduceRailSize affects only DDC values, this method changes UserGlobalConfig like new master
        /// </summary>
        /// <param name="configs"></param>
        /// <param name="railId"></param>
        /// <param name="phasesInRail"></param>
        private void CorrectReducedRail(List<RailConverterConfiguration> configs, int railId, int phasesInRail)
        {
            // Only rails of more than two phases need a master and slaves, since the two-phase
            // case is already handled by Correct2PhaseRail.
            if (phasesInRail > 1)
            {
                RailMaster newMaster = nominateNewMaster(configs, railId, phasesInRail);
                rearrangeSlaves(configs, newMaster);
            }
        }

        private RailMaster nominateNewMaster(List<RailConverterConfiguration> configs, int railId, int phasesInRail)
        {
            // Any previous master flag or phase layout is ignored, and the lowest address on the
            // rail always wins.
            int index = findSmallestAddressOfRail(configs, railId);

            becomeMaster(configs, index, phasesInRail);

            return new RailMaster(new Rail(railId, phasesInRail), configs[index].SlaveAddress);
        }

        /// <summary>
        /// The minimum starts at 255 and the test is strict, so a converter at address 255 is never
        /// picked; ties go to the earliest index, and -1 means no converter is on the rail.
        /// </summary>
        private int findSmallestAddressOfRail(List<RailConverterConfiguration> configs, int railId)
        {
            int count = configs.Count;
            int index = -1;
            byte min = 255;

            for (int i = 0; i < count; ++i)
            {
                RailConverterConfiguration config = configs[i];
                byte address = config.SlaveAddress;

                if (config.DDCConfigA.RailId == railId && address < min)
                {
                    min = address;
                    index = i;
                }
            }

            return index;
        }

        private void becomeMaster(List<RailConverterConfiguration> configs, int index, int phasesInRail)
        {
            // With None, becomeMaster keeps the converter's current A-side rail id.
            becomeMaster(configs, index, phasesInRail, Op.None<int>());
        }

        private void becomeMaster(List<RailConverterConfiguration> configs, int index, int phasesInRail, Option<int> railId)
        {
            RailConverterConfiguration config = configs[index];
            int railIdWide = railId.getOrElse(config.DDCConfigA.RailId);
            byte address = config.SlaveAddress;
            ConverterModelType modelType = config.ModelType;
            DDCConfig ddcConfigA = new DDCConfig(0, railIdWide, phasesInRail);
            // The B phase id is half the phase count, for example PhasesInRail 5 gives (5+1)/2 =
            // 3, so B starts the second half of the phases.
            DDCConfig ddcConfigB = new DDCConfig((phasesInRail + 1) / 2, railIdWide, phasesInRail);
            // The master runs on its internal clock and also drives it out for the slaves.
            UserGlobalConfig newGlobal = config.UserGlobalConfig.CloneExceptSyncIoControl(SyncIoControl.INTERNAL_CLOCK_AND_OUTPUT_INTERNAL_CLOCK);

            // A new configuration object replaces the list entry instead of changing the existing
            // one.
            configs[index] = new RailConverterConfiguration(address, modelType, ddcConfigA, ddcConfigB, newGlobal);
        }

        /// <summary>
        /// Modifies configs to have all corresponding slaves set to a rail given by its masters address
        /// </summary>
        /// <param name="configs">originals</param>
        /// <param name="railMaster">rail to set</param>
        private void rearrangeSlaves(List<RailConverterConfiguration> configs, RailMaster railMaster)
        {
            // Every converter on the rail except the one at the master's address is renumbered.
            int count = configs.Count;
            int railId = railMaster.Rail.Id;
            // Starts at 1 because the master holds phase 0.
            int nextId = 1;
            for (int i = 0; i < count; ++i)
            {
                RailConverterConfiguration converterConfig = configs[i];
                if (converterConfig.DDCConfigA.RailId == railId && converterConfig.SlaveAddress != railMaster.MasterAddress) 
                {
                    becomeSlave(configs, railId, i, railMaster.Rail.PhasesInRail, nextId);
                    nextId++;
                }
            }
        }

        private void becomeSlave(List<RailConverterConfiguration> configs, int railId, int index, int phasesInRail, int phaseIdA)
        {
            RailConverterConfiguration config = configs[index];
            // The B phase is offset by half the phase count; with PhasesInRail 5, slave A phases 1
            // and 2 get B phases 4 and 5.
            int phaseIdB = phaseIdA + (phasesInRail + 1) / 2;
            byte address = config.SlaveAddress;
            ConverterModelType modelType = config.ModelType;
            DDCConfig ddcConfigA = new DDCConfig(phaseIdA, railId, phasesInRail);
            DDCConfig ddcConfigB = new DDCConfig(phaseIdB, railId, phasesInRail);
            // Slaves take their clock from the master.
            UserGlobalConfig newGlobal = config.UserGlobalConfig.CloneExceptSyncIoControl(SyncIoControl.EXTERNAL_CLOCK);

            configs[index] = new RailConverterConfiguration(address, modelType, ddcConfigA, ddcConfigB, newGlobal);
        }



        /// <summary>
        /// Upper bound, inclusive, of the rail ids findFirstUnused searches.
        /// </summary>
        private const int MAX_RAIL_ID = 31;
    }
}
