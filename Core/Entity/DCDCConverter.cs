/*
 * Holds the state of one converter: its address and link flags, its rail setup, measurements for
 * the input and outputs A and B, fault statuses and limit settings, with each optional value held
 * in an Option. The constructor and ResetMonitoredData split the fields into two groups. The
 * address, link flags, output type, global config and the two phases live outside
 * ResetMonitoredData, so clearing stale readings keeps them. Derived properties such as IsMaster,
 * Active and RailConverterConfiguration are recomputed from the fields on every read and never
 * cached. Clone, Equals, GetHashCode and ToString each name their fields one by one, so a new
 * field must be added to each of them by hand.
 */
namespace Melmetix.Core.Entity
{
    using Capgemini.CommonObjectUtils;
    using System;
    using Melmetix.Util;
    using static Melmetix.Util.Op;

    /// <summary>
    /// Plain mutable holder with public get/set pairs for every field; equality is by value across
    /// the fields, so two separate instances with the same readings compare equal.
    /// </summary>
    public class DCDCConverter : IEquatable<DCDCConverter>
    {
        /// <summary>
        /// Empty until an address is assigned; RailConverterConfiguration yields None while this is
        /// empty.
        /// </summary>
        private Option<byte> slaveAddress;
        /// <summary>
        /// Connected and Online are independent flags set from outside; only their conjunction is
        /// exposed as Active.
        /// </summary>
        private bool connected;
        private bool online;
        /// <summary>
        /// Input and both outputs are plain objects rather than Options, so they are never absent:
        /// ResetMonitoredData replaces them with fresh default instances instead of clearing them.
        /// </summary>
        private ElectricalInOut input;
        /// <summary>
        /// Selects whether output B exists; HasOutputB is true only for OutputType.TWO, and NONE is
        /// the constructor default.
        /// </summary>
        private OutputType outputType;
        /// <summary>
        /// Source of IsMaster through its Sync setting, and one of the four values
        /// RailConverterConfiguration requires.
        /// </summary>
        private Option<UserGlobalConfig> userGlobalConfig;
        /// <summary>
        /// The two phases are turned into DDC configs when RailConverterConfiguration is built;
        /// both must be set for that to succeed.
        /// </summary>
        private Option<RailPhase> phaseA;
        private Option<RailPhase> phaseB;
        private ElectricalInOut outputA;
        private ElectricalInOut outputB;
        /// <summary>
        /// Identification text read from the device; these are monitored data, so
        /// ResetMonitoredData empties them along with the measurements.
        /// </summary>
        private Option<string> partNumber;
        private Option<string> serialNumber;
        private Option<string> softwareRev;
        private Option<double> temperature;
        /// <summary>
        /// Current fault status per protection, one Option each, with the A and B variants tracking
        /// outputs A and B separately.
        /// </summary>
        private Option<FaultLevel> uvlo;
        private Option<FaultLevel> ovlo;
        private Option<FaultLevel> otp;
        private Option<FaultLevel> ovpA;
        private Option<FaultLevel> ocpA;
        private Option<FaultLevel> ovpB;
        private Option<FaultLevel> ocpB;
        /// <summary>
        /// Configured values per output, separate from the warning and fault thresholds that
        /// follow.
        /// </summary>
        private Option<double> settingOVA;
        private Option<double> settingOVB;

        /// <summary>
        /// Warning thresholds exist only for UVLO, OVLO and OTP; the per-output protections have
        /// fault levels only.
        /// </summary>
        private Option<double> settingWarningLevelUVLO;
        private Option<double> settingWarningLevelOVLO;
        private Option<double> settingWarningLevelOTP;

        /// <summary>
        /// Fault thresholds matching the three warning levels above.
        /// </summary>
        private Option<double> settingFaultLevelUVLO;
        private Option<double> settingFaultLevelOVLO;
        private Option<double> settingFaultLevelOTP;

        /// <summary>
        /// Per-output fault thresholds, with a separate peak OCP level next to the ordinary OCP
        /// level for each output.
        /// </summary>
        private Option<double> settingFaultLevelOVPA;
        private Option<double> settingFaultLevelOCPA;
        private Option<double> settingFaultLevelPeakOCPA;

        private Option<double> settingFaultLevelOVPB;
        private Option<double> settingFaultLevelOCPB;
        private Option<double> settingFaultLevelPeakOCPB;

        /// <summary>
        /// Operation mode and on/off config per output, each empty until read or set.
        /// </summary>
        private Option<ConverterOperation> operationModeA;
        private Option<ConverterOperation> operationModeB;
        private Option<OnOffConfig> onOffConfigA;
        private Option<OnOffConfig> onOffConfigB;
        /// <summary>
        /// Empty after a reset like the other monitored values; the Op.None helper used for it
        /// builds the same empty Option as Option.None().
        /// </summary>
        private Option<double> voutDroop;
        private Option<SwitchingFrequency> switchingFrequency;

        /// <summary>
        /// Leaves every Option empty and both link flags false, so a new converter is inactive, has
        /// no address and reports IsMaster as false.
        /// </summary>
        public DCDCConverter()
        {
            // Runs first to initialise the monitored fields and the three ElectricalInOut objects;
            // the lines after it set the fields that ResetMonitoredData deliberately leaves alone.
            ResetMonitoredData();

            // These seven fields are not touched by ResetMonitoredData, so they are given their
            // starting values only here.
            slaveAddress = Option<byte>.None();
            connected = false;
            online = false;
            outputType = OutputType.NONE;
            userGlobalConfig = Option<UserGlobalConfig>.None();
            phaseA = Option<RailPhase>.None();
            phaseB = Option<RailPhase>.None();
        }

        /// <summary>
        /// Clears every reading, status and setting back to empty and replaces input and both
        /// outputs with new objects. Address, link flags, output type, global config and phases
        /// keep their values, so after a reset the converter still has the same identity and rail
        /// setup but no data.
        /// </summary>
        public void ResetMonitoredData()
        {
            // New objects rather than cleared ones, so any caller still holding the old
            // ElectricalInOut keeps its previous values.
            input = new ElectricalInOut();
            outputA = new ElectricalInOut();
            outputB = new ElectricalInOut();

            // Identification strings are cleared too, so they must be read again after every
            // reset.
            partNumber = Option<string>.None();
            serialNumber = Option<string>.None();
            softwareRev = Option<string>.None();
            temperature = Option<double>.None();
            uvlo = Option<FaultLevel>.None();
            ovlo = Option<FaultLevel>.None();
            otp = Option<FaultLevel>.None();
            ovpA = Option<FaultLevel>.None();
            ocpA = Option<FaultLevel>.None();
            ovpB = Option<FaultLevel>.None();
            ocpB = Option<FaultLevel>.None();

            // All settings are cleared along with the measurements, because they count as data
            // read from the device rather than local configuration.
            settingOVA = Option<double>.None();
            settingOVB = Option<double>.None();

            settingWarningLevelUVLO = Option<double>.None();
            settingWarningLevelOVLO = Option<double>.None();
            settingWarningLevelOTP = Option<double>.None();

            settingFaultLevelUVLO = Option<double>.None();
            settingFaultLevelOVLO = Option<double>.None();
            settingFaultLevelOTP = Option<double>.None();

            settingFaultLevelOVPA = Option<double>.None();
            settingFaultLevelOVPB = Option<double>.None();

            settingFaultLevelOCPA = Option<double>.None();
            settingFaultLevelOCPB = Option<double>.None();
            settingFaultLevelPeakOCPA = Option<double>.None();
            settingFaultLevelPeakOCPB = Option<double>.None();

            operationModeA = Option<ConverterOperation>.None();
            operationModeB = Option<ConverterOperation>.None();
            onOffConfigA = Option<OnOffConfig>.None();
            onOffConfigB = Option<OnOffConfig>.None();

            // The last two fields use the Op helper form; the effect is the same empty Option as
            // the lines above.
            voutDroop = None<double>();

            switchingFrequency = None<SwitchingFrequency>();
        }

        /// <summary>
        /// Setters store the given Option as is; assigning None marks the address as unknown again.
        /// </summary>
        public Option<byte> SlaveAddress
        {
            get { return slaveAddress; }
            set { slaveAddress = value; }
        }

        /// <summary>
        /// Only half of Active; a converter can be connected yet not online.
        /// </summary>
        public bool Connected
        {
            get { return connected; }
            set { connected = value; }
        }

        public bool Online
        {
            get { return online; }
            set { online = value; }
        }

        public ElectricalInOut Input
        {
            get { return input; }
            set { input = value; }
        }

        /// <summary>
        /// Changing this to TWO switches HasOutputB on; it is compared with == in Equals.
        /// </summary>
        public OutputType OutputType
        {
            get { return outputType; }
            set { outputType = value; }
        }

        /// <summary>
        /// Setting this to None makes IsMaster false and RailConverterConfiguration None.
        /// </summary>
        public Option<UserGlobalConfig> UserGlobalConfiguration
        {
            get { return userGlobalConfig; }
            set { userGlobalConfig = value; }
        }

        /// <summary>
        /// Both phases must be defined before RailConverterConfiguration can produce a value.
        /// </summary>
        public Option<RailPhase> PhaseA
        {
            get { return phaseA; }
            set { phaseA = value; }
        }

        public Option<RailPhase> PhaseB
        {
            get { return phaseB; }
            set { phaseB = value; }
        }

        /// <summary>
        /// The setter replaces the object reference; Clone copies these objects rather than sharing
        /// them.
        /// </summary>
        public ElectricalInOut OutputA
        {
            get { return outputA; }
            set { outputA = value; }
        }

        public ElectricalInOut OutputB
        {
            get { return outputB; }
            set { outputB = value; }
        }

        /// <summary>
        /// Read-back identification; ResetMonitoredData empties it.
        /// </summary>
        public Option<string> PartNumber
        {
            get { return partNumber; }
            set { partNumber = value; }
        }

        public Option<string> SerialNumber
        {
            get { return serialNumber; }
            set { serialNumber = value; }
        }

        public Option<string> SoftwareRev
        {
            get { return softwareRev; }
            set { softwareRev = value; }
        }

        /// <summary>
        /// Empty until a temperature is read; Clone assigns it through this property rather than
        /// the field.
        /// </summary>
        public Option<double> Temperature
        {
            get { return temperature; }
            set { temperature = value; }
        }

        /// <summary>
        /// Fault status Options; None means no status has been read, not that there is no fault.
        /// </summary>
        public Option<FaultLevel> UVLO
        {
            get { return uvlo; }
            set { uvlo = value; }
        }

        public Option<FaultLevel> OVLO
        {
            get { return ovlo; }
            set { ovlo = value; }
        }

        public Option<FaultLevel> OTP
        {
            get { return otp; }
            set { otp = value; }
        }

        public Option<FaultLevel> OVPA
        {
            get { return ovpA; }
            set { ovpA = value; }
        }

        public Option<FaultLevel> OVPB
        {
            get { return ovpB; }
            set { ovpB = value; }
        }

        public Option<FaultLevel> OCPA
        {
            get { return ocpA; }
            set { ocpA = value; }
        }

        public Option<FaultLevel> OCPB
        {
            get { return ocpB; }
            set { ocpB = value; }
        }

        /// <summary>
        /// Settings Options mirror the fields one to one with no checks or range limits on set.
        /// </summary>
        public Option<double> SettingOVA
        {
            get { return settingOVA; }
            set { settingOVA = value; }
        }

        public Option<double> SettingOVB
        {
            get { return settingOVB; }
            set { settingOVB = value; }
        }

        public Option<double> SettingWarningLevelUVLO
        {
            get { return settingWarningLevelUVLO; }
            set { settingWarningLevelUVLO = value; }
        }

        public Option<double> SettingWarningLevelOVLO
        {
            get { return settingWarningLevelOVLO; }
            set { settingWarningLevelOVLO = value; }
        }

        public Option<double> SettingWarningLevelOTP
        {
            get { return settingWarningLevelOTP; }
            set { settingWarningLevelOTP = value; }
        }

        public Option<double> SettingFaultLevelUVLO
        {
            get { return settingFaultLevelUVLO; }
            set { settingFaultLevelUVLO = value; }
        }

        public Option<double> SettingFaultLevelOVLO
        {
            get { return settingFaultLevelOVLO; }
            set { settingFaultLevelOVLO = value; }
        }

        public Option<double> SettingFaultLevelOTP
        {
            get { return settingFaultLevelOTP; }
            set { settingFaultLevelOTP = value; }
        }

        public Option<double> SettingFaultLevelOVPA
        {
            get { return settingFaultLevelOVPA ; }
            set { settingFaultLevelOVPA = value; }
        }

        public Option<double> SettingFaultLevelOVPB
        {
            get { return settingFaultLevelOVPB; }
            set { settingFaultLevelOVPB = value; }
        }

        public Option<double> SettingFaultLevelOCPA
        {
            get { return settingFaultLevelOCPA; }
            set { settingFaultLevelOCPA = value; }
        }

        public Option<double> SettingFaultLevelOCPB
        {
            get { return settingFaultLevelOCPB; }
            set { settingFaultLevelOCPB = value; }
        }

        public Option<double> SettingFaultLevelPeakOCPA
        {
            get { return settingFaultLevelPeakOCPA; }
            set { settingFaultLevelPeakOCPA = value; }
        }

        public Option<double> SettingFaultLevelPeakOCPB
        {
            get { return settingFaultLevelPeakOCPB; }
            set { settingFaultLevelPeakOCPB = value; }
        }

        /// <summary>
        /// True only for OutputType.TWO; NONE and any other value mean output B is absent.
        /// </summary>
        public bool HasOutputB { get { return OutputType == OutputType.TWO; } }

        /// <summary>
        /// True only when the converter is both connected and online; for example Connected true
        /// with Online false gives false.
        /// </summary>
        public bool Active { get { return Connected && Online; } }

        public Option<ConverterOperation> OperationModeA
        {
            get { return operationModeA; }
            set { operationModeA = value; }
        }

        public Option<ConverterOperation> OperationModeB
        {
            get { return operationModeB; }
            set { operationModeB = value; }
        }

        public Option<OnOffConfig> OnOffConfigA
        {
            get { return onOffConfigA; }
            set { onOffConfigA = value; }
        }

        public Option<OnOffConfig> OnOffConfigB
        {
            get { return onOffConfigB; }
            set { onOffConfigB = value; }
        }

        public Option<double> VoutDroop
        {
            get { return voutDroop; }
            set { voutDroop = value; }
        }

        public Option<SwitchingFrequency> SwitchingFrequency
        {
            get { return switchingFrequency; }
            set { switchingFrequency = value; }
        }

        /// <summary>
        /// Maps the stored switching frequency to its numeric Frequency; when no frequency is set
        /// the result is None rather than zero.
        /// </summary>
        public Option<double> SwitchingFrequencyValue { get { return switchingFrequency.map((x) => x.Frequency); } }

        /// <summary>
        /// True when the global config's Sync is either of the two internal clock modes; any other
        /// Sync value, or no global config at all, gives false.
        /// </summary>
        public bool IsMaster
        {
            get
            {
                // The map runs only when a global config is present, so an empty config turns into
                // an empty Option here instead of a comparison.
                Option<bool> opt = userGlobalConfig
                    .map(c =>
                        c.Sync == SyncIoControl.INTERNAL_CLOCK ||
                        c.Sync == SyncIoControl.INTERNAL_CLOCK_AND_OUTPUT_INTERNAL_CLOCK);

                // Turns the empty case into false. For example, Sync equal to INTERNAL_CLOCK gives
                // Some(true) and so true, while no config gives None and so false.
                return opt.isEmpty() ? false : opt.get();
            }
        }

        /// <summary>
        /// Builds a rail configuration from the address, model type, both phases and the global
        /// config; any missing piece gives None.
        /// </summary>
        public Option<RailConverterConfiguration> RailConverterConfiguration
        {
            get
            {
                // All four Options are checked together first, so the get calls below run only on
                // defined values.
                if (slaveAddress.isDefined() && phaseA.isDefined() && phaseB.isDefined() && userGlobalConfig.isDefined())
                {
                    // Values are taken out of their Options before the lambda so that it only
                    // captures plain values.
                    byte address = slaveAddress.get();
                    // Model type is looked up from the whole converter and may be empty even when
                    // the four fields above are set; in that case the result is None.
                    Option<ConverterModelType> modelType = ModelType;
                    // Phase A goes to the first DDC config slot and phase B to the second,
                    // matching the constructor argument order of RailConverterConfiguration.
                    DDCConfig ddcConfig0 = RailPhase.toDDCConfig(phaseA).get();
                    DDCConfig ddcConfig1 = RailPhase.toDDCConfig(phaseB).get();
                    UserGlobalConfig globalConfig = userGlobalConfig.get();
                    // The flatMap with Some only wraps the new configuration, so the result is
                    // defined exactly when the model type is defined.
                    return modelType.flatMap((t) =>
                        Some(new RailConverterConfiguration(address, t, ddcConfig0, ddcConfig1, globalConfig)));
                }

                // Reached when the address, either phase or the global config is missing.
                return None<RailConverterConfiguration>();
            }
        }

        /// <summary>
        /// Recomputed on every read by passing the converter to ConverterModelTypeOps, so it
        /// follows later field changes without any caching.
        /// </summary>
        public Option<ConverterModelType> ModelType { get { return ConverterModelTypeOps.findModelType(this); } }

        /// <summary>
        /// The object initializer runs after the parameterless constructor, so the defaults it sets
        /// are overwritten field by field. Most Options and the three ElectricalInOut objects are
        /// cloned, but userGlobalConfig, phaseA and phaseB are assigned directly, so the copy holds
        /// the same Option instances for those three.
        /// </summary>
        public DCDCConverter Clone()
        {
            return new DCDCConverter
            {
                slaveAddress = slaveAddress.Clone(),
                connected = connected,
                online = online,
                input = input.Clone(),
                outputType = outputType,
                userGlobalConfig = userGlobalConfig,
                phaseA = phaseA,
                phaseB = phaseB,
                outputA = outputA.Clone(),
                outputB = outputB.Clone(),
                partNumber = partNumber.Clone(),
                serialNumber = serialNumber.Clone(),
                softwareRev = softwareRev.Clone(),
                Temperature = temperature.Clone(),
                uvlo = uvlo.Clone(),
                ovlo = ovlo.Clone(),
                otp = otp.Clone(),
                ovpA = ovpA.Clone(),
                ovpB = ovpB.Clone(),
                ocpA = ocpA.Clone(),
                ocpB = ocpB.Clone(),
                settingOVA = settingOVA.Clone(),
                settingOVB = settingOVB.Clone(),
                settingWarningLevelUVLO = settingWarningLevelUVLO.Clone(),
                settingWarningLevelOVLO = settingWarningLevelOVLO.Clone(),
                settingWarningLevelOTP= settingWarningLevelOTP.Clone(),
                settingFaultLevelUVLO = settingFaultLevelUVLO.Clone(),
                settingFaultLevelOVLO = settingFaultLevelOVLO.Clone(),
                settingFaultLevelOTP= settingFaultLevelOTP.Clone(),
                settingFaultLevelOVPA= settingFaultLevelOVPA.Clone(),
                settingFaultLevelOVPB= settingFaultLevelOVPB.Clone(),
                settingFaultLevelOCPA= settingFaultLevelOCPA.Clone(),
                settingFaultLevelOCPB = settingFaultLevelOCPB.Clone(),
                settingFaultLevelPeakOCPA = settingFaultLevelPeakOCPA.Clone(),
                settingFaultLevelPeakOCPB = settingFaultLevelPeakOCPB.Clone(),
                operationModeA = operationModeA.Clone(),
                operationModeB = operationModeB.Clone(),
                onOffConfigA = onOffConfigA.Clone(),
                onOffConfigB = onOffConfigB.Clone(),
                voutDroop = voutDroop.Clone(),
                switchingFrequency = switchingFrequency.Clone()
            };
        }

        /// <summary>
        /// Any object that is not a DCDCConverter becomes null through the as cast and so compares
        /// unequal.
        /// </summary>
        public override bool Equals(Object obj)
        {
            return Equals(obj as DCDCConverter);
        }

        /// <summary>
        /// Compares every field in turn through EqualsBuilder, using Option's own equality function
        /// for each optional field. Two instances are equal only if all fields match, readings
        /// included, so equal identity with different measurements still counts as unequal.
        /// </summary>
        public bool Equals(DCDCConverter other)
        {
            // Null and non-converter arguments from the object overload end up here and give
            // false.
            if (other == null)
            {
                return false;
            }
            // ElectricalInOut values are compared by their own Equals, not by reference, so
            // freshly made objects with the same values match.
            Func<ElectricalInOut, ElectricalInOut, bool> elecFunc
                = (o1, o2) => o1.Equals(o2);

            // OutputType is compared with ==, which is value equality for this type.
            Func<OutputType, OutputType, bool> faultFunc
                = (t1, t2) => t1 == t2;

            // The order of Append calls does not change the result; it follows the field
            // declaration order so a missing field is easy to spot.
            return new EqualsBuilder()
                .Append<Option<byte>>(slaveAddress, other.slaveAddress, Option<byte>.EqualsFunc())
                .Append<bool>(connected, other.connected)
                .Append<bool>(online, other.online)
                .Append<ElectricalInOut>(input, other.input, elecFunc)
                .Append<OutputType>(outputType, other.outputType, faultFunc)
                .Append<Option<UserGlobalConfig>>(userGlobalConfig, other.userGlobalConfig, Option<UserGlobalConfig>.EqualsFunc())
                .Append<Option<RailPhase>>(phaseA, other.phaseA, Option<RailPhase>.EqualsFunc())
                .Append<Option<RailPhase>>(phaseB, other.phaseB, Option<RailPhase>.EqualsFunc())
                .Append<ElectricalInOut>(outputA, other.outputA, elecFunc)
                .Append<ElectricalInOut>(outputB, other.outputB, elecFunc)
                .Append<Option<string>>(partNumber, other.partNumber, Option<string>.EqualsFunc())
                .Append<Option<string>>(serialNumber, other.serialNumber, Option<string>.EqualsFunc())
                .Append<Option<string>>(softwareRev, other.softwareRev, Option<string>.EqualsFunc())
                .Append<Option<double>>(temperature, other.temperature, Option<double>.EqualsFunc())
                .Append<Option<FaultLevel>>(uvlo, other.uvlo, Option<FaultLevel>.EqualsFunc())
                .Append<Option<FaultLevel>>(ovlo, other.ovlo, Option<FaultLevel>.EqualsFunc())
                .Append<Option<FaultLevel>>(otp, other.otp, Option<FaultLevel>.EqualsFunc())
                .Append<Option<FaultLevel>>(ovpA, other.ovpA, Option<FaultLevel>.EqualsFunc())
                .Append<Option<FaultLevel>>(ovpB, other.ovpB, Option<FaultLevel>.EqualsFunc())
                .Append<Option<FaultLevel>>(ocpA, other.ocpA, Option<FaultLevel>.EqualsFunc())
                .Append<Option<FaultLevel>>(ocpB, other.ocpB, Option<FaultLevel>.EqualsFunc())
                .Append<Option<double>>(settingOVA, other.settingOVA, Option<double>.EqualsFunc())
                .Append<Option<double>>(settingOVB, other.settingOVB, Option<double>.EqualsFunc())

                .Append<Option<double>>(settingWarningLevelUVLO, other.settingWarningLevelUVLO, Option<double>.EqualsFunc())
                .Append<Option<double>>(settingWarningLevelOVLO, other.settingWarningLevelOVLO, Option<double>.EqualsFunc())
                .Append<Option<double>>(settingWarningLevelOTP, other.settingWarningLevelOTP, Option<double>.EqualsFunc())

                .Append<Option<double>>(settingFaultLevelUVLO, other.settingFaultLevelUVLO, Option<double>.EqualsFunc())
                .Append<Option<double>>(settingFaultLevelOVLO, other.settingFaultLevelOVLO, Option<double>.EqualsFunc())
                .Append<Option<double>>(settingFaultLevelOTP, other.settingFaultLevelOTP, Option<double>.EqualsFunc())

                .Append<Option<double>>(settingFaultLevelOVPA, other.settingFaultLevelOVPA, Option<double>.EqualsFunc())
                .Append<Option<double>>(settingFaultLevelOVPB, other.settingFaultLevelOVPB, Option<double>.EqualsFunc())
                .Append<Option<double>>(settingFaultLevelOCPA, other.settingFaultLevelOCPA, Option<double>.EqualsFunc())
                .Append<Option<double>>(settingFaultLevelOCPB, other.settingFaultLevelOCPB, Option<double>.EqualsFunc())
                .Append<Option<double>>(settingFaultLevelPeakOCPA, other.settingFaultLevelPeakOCPA, Option<double>.EqualsFunc())
                .Append<Option<double>>(settingFaultLevelPeakOCPB, other.settingFaultLevelPeakOCPB, Option<double>.EqualsFunc())
                .Append<Option<ConverterOperation>>(operationModeA, other.operationModeA, Option<ConverterOperation>.EqualsFunc())
                .Append<Option<ConverterOperation>>(operationModeB, other.operationModeB, Option<ConverterOperation>.EqualsFunc())
                .Append<Option<OnOffConfig>>(onOffConfigA, other.onOffConfigA, Option<OnOffConfig>.EqualsFunc())
                .Append<Option<OnOffConfig>>(onOffConfigB, other.onOffConfigB, Option<OnOffConfig>.EqualsFunc())
                .Append<Option<double>>(voutDroop, other.voutDroop, Option<double>.EqualsFunc())
                .Append<Option<SwitchingFrequency>>(switchingFrequency, other.switchingFrequency, Option<SwitchingFrequency>.EqualsFunc())
                .IsEquals;
        }

        /// <summary>
        /// Built from the same fields as Equals except the two peak OCP settings; leaving fields
        /// out still gives equal converters equal hash codes, since equal objects agree on every
        /// field hashed here.
        /// </summary>
        public override int GetHashCode()
        {
            // Each Append feeds the field's own hash into the builder; a field added to Equals can
            // be added here in the same way.
            return new HashCodeBuilder()
                .Append(slaveAddress)
                .Append(connected)
                .Append(online)
                .Append(input)
                .Append(outputType)
                .Append(userGlobalConfig)
                .Append(phaseA)
                .Append(phaseB)
                .Append(outputA)
                .Append(outputB)
                .Append(partNumber)
                .Append(serialNumber)
                .Append(softwareRev)
                .Append(temperature)
                .Append(uvlo)
                .Append(ovlo)
                .Append(otp)
                .Append(ovpA)
                .Append(ovpB)
                .Append(ocpA)
                .Append(ocpB)
                .Append(settingOVA)
                .Append(settingOVB)
                .Append(settingWarningLevelUVLO)
                .Append(settingWarningLevelOVLO)
                .Append(settingWarningLevelOTP)
                .Append(settingFaultLevelUVLO)
                .Append(settingFaultLevelOVLO)
                .Append(settingFaultLevelOTP)
                .Append(settingFaultLevelOVPA)
                .Append(settingFaultLevelOVPB)
                .Append(settingFaultLevelOCPA)
                .Append(settingFaultLevelOCPB)
                .Append(operationModeA)
                .Append(operationModeB)
                .Append(onOffConfigA)
                .Append(onOffConfigB)
                .Append(voutDroop)
                .Append(switchingFrequency)
                .GetHashCode();
        }

        /// <summary>
        /// Lists fields by label for logging and debugging; the result is not parsed anywhere in
        /// this class.
        /// </summary>
        public override string ToString()
        {
            // Labels mix display names and field names, for example "User Global Config" next to
            // "settingOVA", so the text is for people to read rather than a stable format.
            return new ToStringBuilder(this)
                .Append<Option<byte>>("SlaveAddress", slaveAddress)
                .Append<bool>("Connected", connected)
                .Append<bool>("Online", online)
                .Append<ElectricalInOut>("Input", input)
                .Append<OutputType>("OutputType", outputType)
                .Append<Option<UserGlobalConfig>>("User Global Config", userGlobalConfig)
                .Append<Option<RailPhase>>("PhaseA", phaseA)
                .Append<Option<RailPhase>>("PhaseB", phaseB)
                .Append<ElectricalInOut>("OutputA", outputA)
                .Append<ElectricalInOut>("OutputB", outputB)
                .Append<Option<string>>("PartNumber", partNumber)
                .Append<Option<string>>("SerialNumber", serialNumber)
                .Append<Option<string>>("SoftwareRev", softwareRev)
                .Append<Option<double>>("Temperature", temperature)
                .Append<Option<FaultLevel>>("UVLO", uvlo)
                .Append<Option<FaultLevel>>("OVLO", ovlo)
                .Append<Option<FaultLevel>>("OTP", otp)
                .Append<Option<FaultLevel>>("OVPA", ovpA)
                .Append<Option<FaultLevel>>("OVPB", ovpB)
                .Append<Option<FaultLevel>>("OCPA", ocpA)
                .Append<Option<FaultLevel>>("OCPB", ocpB)
                .Append<Option<double>>("settingOVA", settingOVA)
                .Append<Option<double>>("settingOVB", settingOVB)
                .Append<Option<double>>("settingWarningLevelUVLO", settingWarningLevelUVLO)
                .Append<Option<double>>("settingWarningLevelOVLO", settingWarningLevelOVLO)
                .Append<Option<double>>("settingWarningLevelOTP", settingWarningLevelOTP)
                .Append<Option<double>>("settingFaultLevelUVLO", settingFaultLevelUVLO)
                .Append<Option<double>>("settingFaultLevelOVLO", settingFaultLevelOVLO)
                .Append<Option<double>>("settingFaultLevelOTP", settingFaultLevelOTP)
                .Append<Option<double>>("settingFaultLevelOVPA", settingFaultLevelOVPA)
                .Append<Option<double>>("settingFaultLevelOVPB", settingFaultLevelOVPB)
                .Append<Option<double>>("settingFaultLevelOCPA", settingFaultLevelOCPA)
                .Append<Option<double>>("settingFaultLevelOCPB", settingFaultLevelOCPB)
                .Append<Option<ConverterOperation>>("operationModeA", operationModeA)
                .Append<Option<ConverterOperation>>("operationModeB", operationModeB)
                .Append<Option<OnOffConfig>>("OnOffConfigA", onOffConfigA)
                .Append<Option<OnOffConfig>>("OnOffConfigB", onOffConfigB)
                .Append<Option<double>>("VoutDroop", voutDroop)
                .Append<Option<SwitchingFrequency>>("Switching Frequency", switchingFrequency)
                .ToString();
        }
    }
}
