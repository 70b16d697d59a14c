/*
 * Builds a fixed, static table of per-model converter properties and defines the frequency types
 * those properties use. Each ConverterModelTypeProperties bundles a setting validator,
 * input-current estimation coefficients, a set of supported switching frequencies and two display
 * strings, all created once during static initialization. A supported set is an array of
 * SwitchingFrequency values, and each value matches a frequency within its own precision rather
 * than exactly. Static fields initialize in declaration order, so the validators, frequency sets
 * and coefficient factory must stay above the property objects that consume them.
 */
using Melmetix.Util;
using Capgemini.CommonObjectUtils;
using System;
using System.Linq;

namespace Melmetix.Core.Entity
{
    /// <summary>
    /// Holds only static fields, and callers use it through its public static properties objects.
    /// </summary>
    public class SupportedConverterProperties
    {
        /// <summary>
        /// One validator per model family, each taken from that family's rules class, created once
        /// at class load and handed to the matching properties object below.
        /// </summary>
        private static ConverterSettingValidator defaultValidator = DefaultConverterSettingValidationRules.GetValidator();
        private static ConverterSettingValidator lga80DValidator = LGA80DConverterSettingValidationRules.GetValidator();
        private static ConverterSettingValidator lga50DValidator = LGA50DConverterSettingValidationRules.GetValidator();
        private static ConverterSettingValidator lga50D01DADJLPJValidator = LGA50D01DADJLPJConverterSettingValidationRules.GetValidator();

        /// <summary>
        /// With no arguments, the params constructor receives an empty array, so the default model
        /// has an empty supported-frequency list. Unlike the per-model sets, which reuse the rules
        /// classes' SUPPORTED_FREQUENCIES, this one is public.
        /// </summary>
        public static SupportedSwitchingFrequencies defaultSupportedFrequencies = new SupportedSwitchingFrequencies();
        private static SupportedSwitchingFrequencies lga80DSupportedFrequencies = LGA80DConverterSettingValidationRules.SUPPORTED_FREQUENCIES;
        private static SupportedSwitchingFrequencies lga50DSupportedFrequencies = LGA50DConverterSettingValidationRules.SUPPORTED_FREQUENCIES;
        private static SupportedSwitchingFrequencies lga50D01DADJLPJSupportedFrequencies = LGA50D01DADJLPJConverterSettingValidationRules.SUPPORTED_FREQUENCIES;

        /// <summary>
        /// Shared factory for every coefficient set below. It must be declared before the lambdas,
        /// because the property fields at the end invoke them during static initialization, and a
        /// factory field that was still null at that point would throw.
        /// </summary>
        private static InputCurrentEstimationCoefficientsFactory factoryCoefficients = new InputCurrentEstimationCoefficientsFactory();
        /// <summary>
        /// Passes only the first create argument, 1.0, with no createVoutCoefficients tables.
        /// </summary>
        private static Func<InputCurrentEstimationCoefficients> defaultCoefficients = () => 
            factoryCoefficients.create(1.0);
        /// <summary>
        /// Each createVoutCoefficients call takes the Vout value first, then twelve coefficients
        /// laid out as four rows of three. This model has tables for 1.0, 1.8, 2.5, 3.3 and 5.0,
        /// and its first create argument is fixed at 1.0.
        /// </summary>
        private static Func<InputCurrentEstimationCoefficients> lga80DCoefficients = () => 
            factoryCoefficients.create(1.0, 
                factoryCoefficients.createVoutCoefficients(1.000, 0.000569999969669589, 0.268805911839968, 0.163347148946084,
                                                               0.000392573600589049, 0.203408420832554, 0.148106343736128,
                                                               0.000335825874738287, 0.185965058975553, 0.142727957579797,
                                                               0.000213589294225799, 0.149452814630386, 0.128580526779499),
                factoryCoefficients.createVoutCoefficients(1.800, 0.000718335597306214, 0.479927783308706, 0.261754630131684, 
                                                               0.000490468052183026, 0.361796130071022, 0.236991257028039,
                                                               0.000442190828444876, 0.329337844047198, 0.229800633337424,
                                                               0.000289132941260731, 0.262202561427872, 0.204740657081325),
                factoryCoefficients.createVoutCoefficients(2.500, 0.000827918257243179, 0.664636080403979, 0.347731567878942, 
                                                               0.00050242202668926, 0.502653344323956, 0.318081040800831,
                                                               0.000451294582325695, 0.457453259221374, 0.309713787191935,
                                                               0.000382195830935385, 0.359790170039985, 0.289824786429389),
                factoryCoefficients.createVoutCoefficients(3.300, 0.000876787797662979, 0.877984751387314, 0.416386514913714,
                                                               0.000675792076692123, 0.657765088526942, 0.427125510763791,
                                                               0.000630038977857058, 0.597838099108247, 0.423543652601268,
                                                               0.000545031778719977, 0.469211029665127, 0.403850107927424),
                factoryCoefficients.createVoutCoefficients(5.000, 0.00150761667295863, 1.32014517401217, 0.409637543148492, 
                                                               0.000767584230381739, 0.995693037925784, 0.559534460830609, 
                                                               0.00065440461918824, 0.905783704795978, 0.586769212098293,
                                                               0.000552646068723561, 0.712080883446722, 0.621201907541463));

        /// <summary>
        /// Unlike the fixed lambdas above, this one takes iinFactor and passes it straight to
        /// create, so two models share these tables and differ only in that argument (1.0 versus
        /// 1.02767 below). The calls are not in ascending Vout order: 0.9 and 1.25 come after 5.0.
        /// </summary>
        private static Func<double, InputCurrentEstimationCoefficients> lga50DCoefficients = (iinFactor) =>
            factoryCoefficients.create(iinFactor,
                factoryCoefficients.createVoutCoefficients(0.600, 0.000986953170248,  0.149284092901235,    0.135920130555556,
                                                       0.00069187480948,  0.119335525771605,    0.132020368055556,
                                                       0.000595096755556,  0.109565999666667,    0.124888336111111,
                                                       0.000436840687395,  0.08720564845679,     0.131299630555556),
                factoryCoefficients.createVoutCoefficients(1.000, 0.001203302202408,  0.251181460802469,    0.129948602777778,
                                                       0.000783039856729,  0.200811248765432,    0.119623577777778,
                                                       0.000646966355556,  0.183600265666667,    0.114503686111111,
                                                       0.000426350746837,  0.147193213271605,    0.107646147222222),
                factoryCoefficients.createVoutCoefficients(1.800, 0.001848272153635,  0.449335392592593,    0.182027388888889,
                                                       0.001151164609054,  0.357134843333333,    0.167945791666667,
                                                       0.000966607242798,  0.325248067777778,    0.161453458333333,
                                                       0.000627833360768,  0.258353570740741,    0.149240669444444),
                factoryCoefficients.createVoutCoefficients(2.500, 0.002309467291667,  0.62372703625,        0.226712858333334,
                                                       0.001568736736111,  0.492540977916667,    0.219437247222222,
                                                       0.001356506388889,  0.447600923333333,    0.213841927777778,
                                                       0.000935167986111,  0.353600425416667,    0.199750297222222),
                factoryCoefficients.createVoutCoefficients(3.300, 0.003295390022676,  0.820026411904762,    0.276683097222222,
                                                       0.002487724353741,  0.642469058571429,    0.282773891666666,
                                                       0.001979032018141,  0.586416535238095,    0.273020077777778,
                                                       0.001466088707483,  0.460133811428571,    0.263500583333333),
                factoryCoefficients.createVoutCoefficients(5.000, 0.006303333611111,  1.24306603583333,     0.264778280555556,
                                                       0.002523741944444,  0.991951610833334,    0.332103697222222,
                                                       0.001752142777778,  0.903494218333333,    0.346417638888889,
                                                       0.001273489722222,  0.708976274166667,    0.368670486111111),
                factoryCoefficients.createVoutCoefficients(0.900, 0.001149214944368,  0.22570711882716,     0.131441484722222,
                                                       0.000760248595107,  0.180442318009259,    0.122722775416667,
                                                       0.000543551916629,  0.15286268441358,     0.117099848611111,
                                                       0.000428973231977,  0.132196322067901,    0.113559518055555),
                factoryCoefficients.createVoutCoefficients(1.250, -2.8878e-11,        0.351587500510947,   -0.048668750836095,
                                                       -8.1364e-11,        0.274256251622588,    0.010562495614477,
                                                       -4.6347e-11,        0.247243750931341,    0.037631247365988,
                                                       8.027e-12,          0.195174999838699,    0.05523125045619),
                factoryCoefficients.createVoutCoefficients(1.250, 0.900,
                                                       0.001516774487661,  0.254551256382672,    0.259273977035661,
                                                       0.000987878955382,  0.200580586333552,    0.236577088023838,
                                                       0.000871438411458,  0.182330701296191,    0.231100254902578,
                                                       0.000575421494837,  0.145594181915425,    0.211939245515527));

        /// <summary>
        /// The default model gets the default validator, a freshly built coefficient set, the empty
        /// frequency list and empty strings for both display texts.
        /// </summary>
        public static ConverterModelTypeProperties defaultProperties = new ConverterModelTypeProperties(defaultValidator, defaultCoefficients(), defaultSupportedFrequencies, "", "");

        /// <summary>
        /// One remark string, passed as the last argument to all three LGA model properties; the
        /// default model does not use it.
        /// </summary>
        public static string voutDroopRemark = "VOUT_DROOP is needed when multiple LGA modules are operated in current sharing mode, i.e., 4-, 6- and 8-phase configurations.\n" +
                                               "For 1- and2- phase, it is recommended to set VOUT_DROOP to 0.";
        /// <summary>
        /// The fourth argument here is a reference string, while the two models below put a
        /// readable frequency range in that position. Each coefficient lambda is evaluated once, at
        /// this point of static initialization.
        /// </summary>
        public static ConverterModelTypeProperties lga80DProperties = new ConverterModelTypeProperties(lga80DValidator, lga80DCoefficients(), lga80DSupportedFrequencies, "https://www.vendor.example/power/assets/lga80d_switching_frequency_set1501507832_techref.xlsx", voutDroopRemark);
        /// <summary>
        /// Evaluates lga50DCoefficients with 1.0 as the create argument.
        /// </summary>
        public static ConverterModelTypeProperties lga50DProperties = new ConverterModelTypeProperties(lga50DValidator, lga50DCoefficients(1.0), lga50DSupportedFrequencies, "571 KHz - 800 KHz for 0.6 Vo ≤ Vo ≤ 3.3 Vo\n" +
                                                                                                                                                                                              "800 KHz @ 3.3 Vo < Vo ≤ 5 Vo", voutDroopRemark);
        /// <summary>
        /// Reuses the lga50D tables but calls the lambda again with 1.02767, producing a separate
        /// coefficient object. Its validator and frequency set come from its own rules class.
        /// </summary>
        public static ConverterModelTypeProperties lga50D01DADJLPJProperties = new ConverterModelTypeProperties(lga50D01DADJLPJValidator, lga50DCoefficients(1.02767), lga50D01DADJLPJSupportedFrequencies, "615 KHz - 800kHz for 0.6 Vo ≤ Vo ≤ 1 Vo\n" +
                                                                                                                                                                                                            "800 KHz @ 1 Vo < Vo ≤ 3.3 Vo", voutDroopRemark);

    }
    //
    // Summary:
    //     Class representing GUI 'supported' switching frequency.
    //     Frequency may not be set to exact value as defined by this class.
    //     Some variation or precision applies. Frequency with a certain precision
    //     is valid and may be accepted.
    public class SwitchingFrequency : IEquatable<SwitchingFrequency>
    {
        //
        // Summary:
        //     Default precision for supported frequencies lists.
        public const double FREQUENCY_PRECISION = 0.5;

        /// <summary>
        /// The nominal frequency and the tolerance within which another value counts as the same;
        /// both are fixed at construction.
        /// </summary>
        private readonly double frequency;
        private readonly double precision;

        /// <summary>
        /// Uses FREQUENCY_PRECISION, 0.5, as the tolerance; the params constructor of
        /// SupportedSwitchingFrequencies builds every entry this way.
        /// </summary>
        public SwitchingFrequency(double frequency)
        {
            this.frequency = frequency;
            this.precision = FREQUENCY_PRECISION;
        }

        /// <summary>
        /// Lets a caller choose a tolerance other than the 0.5 default.
        /// </summary>
        public SwitchingFrequency(double frequency, double precision)
        {
            this.frequency = frequency;
            this.precision = precision;
        }

        public double Frequency { get { return frequency; } }

        public double Precision { get { return precision; } }

        /// <summary>
        /// Delegates to EqualsDouble.equals, using this instance's precision as the tolerance.
        /// </summary>
        public bool HasSameFrequency(double x) { return EqualsDouble.equals(x, frequency, precision); }

        /// <summary>
        /// The is-check also rejects null, so the typed overload below receives a
        /// SwitchingFrequency.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is SwitchingFrequency))
            {
                return false;
            }
            return Equals(obj as SwitchingFrequency);
        }

        /// <summary>
        /// Compares the two frequencies with a check built only from this instance's precision;
        /// other.precision plays no part.
        /// </summary>
        public bool Equals(SwitchingFrequency other)
        {
            return new EqualsBuilder()
                .Append<object>(this.frequency
                      , other.frequency
                      , EqualsDouble.equalsCheck(precision))
                .IsEquals;
        }

        // Frequencies within the precision are equal, so the hash cannot depend on the frequency.
        public override int GetHashCode() { return 0; }

        /// <summary>
        /// Reports only the frequency, not the precision, so two values with different tolerances
        /// print the same.
        /// </summary>
        public override string ToString()
        {
            return new ToStringBuilder(this)
                .Append("Frequency", frequency)
                .ToString();
        }
    }
    //
    // Summary:
    //     Class representing GUI 'supported' switching frequencies.
    public class SupportedSwitchingFrequencies : IEquatable<SupportedSwitchingFrequencies>
    {
        /// <summary>
        /// The array constructor stores the caller's array reference and Frequencies returns it, so
        /// changes made through either reference are seen here.
        /// </summary>
        private readonly SwitchingFrequency[] supported;

        public SupportedSwitchingFrequencies(SwitchingFrequency[] supported) { this.supported = supported; }

        /// <summary>
        /// Wraps each value in a SwitchingFrequency with the default 0.5 precision and keeps the
        /// input order. For example, (500, 600) yields two entries, and no arguments yield an empty
        /// array.
        /// </summary>
        public SupportedSwitchingFrequencies(params double[] frequencies)
        {
            int frequenciesCount = frequencies.Length;
            supported = new SwitchingFrequency[frequenciesCount];
            for (int i = 0; i < frequenciesCount; i++)
            {
                supported[i] = new SwitchingFrequency(frequencies[i]);
            }
        }

        public SwitchingFrequency[] Frequencies { get { return supported; } }

        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is SupportedSwitchingFrequencies))
            {
                return false;
            }
            return Equals(obj as SupportedSwitchingFrequencies);
        }

        public bool Equals(SupportedSwitchingFrequencies other)
        {
            return new EqualsBuilder()
                .AppendMany(supported
                          , other.supported)
                .IsEquals;
        }

        public override int GetHashCode() { return new HashCodeBuilder().Append<SwitchingFrequency>(supported).GetHashCode(); }

        public override string ToString()
        {
            return new ToStringBuilder(this)
                .Append("Supported", supported)
                .ToString();
        }
    }
}
