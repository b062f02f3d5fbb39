namespace Ralsanex.Otdr.Instrument.Eeprom {
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;
    using System.Security.Permissions;

    using Ralsanex.Kernos;

    /// <summary>
    /// Vapd adjustment parameters and APD calibration data.
    /// </summary>
    /// Updated for EEPROM file format version 10, released with EEPROM tools 3.1.
    [EepromGuidAttribute("{81592E71-12D3-41C7-A3F5-A91E0C499297}")]
    [EepromField("depp", AlternativeName = "dEPP")]
    [EepromField("dpaq", AlternativeName = "dPAQ")]
    [EepromField("eppd", AlternativeName = "EPPd")]
    [Serializable()]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "WINDOWS-13311:  This class has a lot of state, but serializing and unserializing it is pretty straightforward.")]
    public class RxSection : EepromBase, ISerializable {
        /* NOTE NOTE NOTE: Applications built using a version of the OTDR SDK Samples prior
         * to 1.2.0.0 serialize instances of this class (and all of its constituent members)
         * when saving their configuration to a package.  Changes made to this class here
         * without ensuring serialization backward compatibility (e.g. by using a
         * SerializationSurrogate attribute) will block these older applications from
         * functioning. */
        /// <summary>
        /// Constructs a new <see cref="RxSection" /> with default parameters.
        /// </summary>
        /// <remarks>
        /// Application modules that need to create <see cref="RxSection"/> instances to add
        /// <see cref="Vamp"/>s for VAPD supply current compensation should use the
        /// <see cref="EepromBase.Load(Guid)" /> method to retrieve the default configuration
        /// based on the instrument's installed options.
        /// </remarks>
        public RxSection() {
            // The four collection and vamp members start non-null because their setters reject
            // null and the binary writers use them without a check. The APD TEC supply current is
            // left null, so a version 10 write from a default instance writes only the false
            // presence flag.
            this.vapdSupplyCurrent = new SupplyCurrent();
            this.apdList = new ApdCollection();
            this.tzList = new TzCollection();
            this.vampList = new VampCollection();
            this.vampInv = new Vamp();
        }

        /* Members in the rxSection section.
         * type	name
         * int16	version
         * int16	vapdSupplyCurrent
         * int16	apdList[5]
         * int16	tzList[5]
         * int16	vampList[5]
         * uint32	vampInv
         * float	hsAdcSamplingRate
         * uint8	hsAdcResolution
         * float	hsAdcC0
         * float	hsAdcC1
         * float 	hsAdcOffsetTarget
         * uint8	adcDitherDacResolution
         * float	adcDitherDacC0
         * float	adcDitherDacC1
         * float	adcDitherDacDelay
         * uint8	idarkDacResolution
         * float	idarkDacC0
         * float	idarkDacC1
         * float	idarkDacDelay
         * uint8	vapdDacResolution
         * float	vapdDacDelay
         * float	maxLargeDitherAmplitude
         * int16	dpaq
         * int16	depp
         * int16	minimumEPP
         * int16	eppd
         * float	apdTemperatureC0
         * float	apdTemperatureC1
         * float	idarkAdjustTzOutThreshold    //V3
         * float	chainSelectionDelay    //V4
         * float	adcDitherDacDelayPeriod    //V5
         * float	idarkDacDelayPeriod    //V5
         * float	vapdDacDelayPeriod    //V5
         * float	chainSelectionDelayPeriod    //V5
         * float	transitionLevelForRecoveryCheck    //V6
         * float	vapdDacC0LowScale    //V7
         * float	vapdDacC1LowScale    //V7
         * float	vapdDacC0HighScale    //V7
         * float	vapdDacC1HighScale    //V7
         * float	ampPowerUpDelay    //V8
         * float	ampPowerDownDelay    //V8
         * float	apdGainSelectionDelay    //V9
         * uint8	adcTempApdResolution    //V10
         * uint8	dacTecApdResolution    //V10
         * SupplyCurrent apdTecSupplyCurrent  //V10 OPTIONAL:  new SupplyCurrent(reader)
         *
         * Implementation notes:  all of "current" settings are stored as microamps per unit
         * (bit).  We do not store current directly as it would require using doubles since
         * the range supported by the instrument starts in the nanoamp range and values could
         * exceed the largest representable float (3.4 E-38) if the number of bits available
         * for adjustments were increased (e.g. >12 bits).  In fact, these accuracies are
         * never required anyway.  Settings in other units do not require doubles because
         * permissable values in V (as opposed to A) are equivalent during storage to the
         * minimum DAC resolution for V of 12 bits.  */
        #region fields

        /// <summary>
        /// VAPD supply current.
        /// </summary>
        private SupplyCurrent vapdSupplyCurrent;

        /// <summary>
        /// APD temperature cal table.
        /// </summary>
        private ApdCollection apdList;

        /// <summary>
        /// IDARK adjustments (?).
        /// </summary>
        private TzCollection tzList;
        /// <summary>
        /// VAPD adjustments.
        /// </summary>
        private VampCollection vampList;

        /// <summary>
        /// Inverted VAPD adjustments.
        /// </summary>
        private Vamp vampInv;

        /// <summary>
        /// Sampling rate (in Hertz) for the internal high-speed ADC used for the
        /// noise-for-noise-avg calibration (read as <c>HiSpeedAdcSamplingRate</c>
        /// in legacy EEPROMTool versions).
        /// </summary>
        private double hsAdcSamplingRate;

        /// <summary>
        /// Resolution (in bits) for the internal high-speed ADC used for the
        /// noise-for-noise-avg calibration (read as <c>HiSpeedAdcResolution</c>
        /// in legacy EEPROMTool versions).
        /// </summary>
        private byte hsAdcResolution;

        /// <summary>
        /// First constant term for the power function model (<i>C</i><sp p="70">0</sp>
        /// <i>y</i><sp p="70">x</sp>) used to compute power from ACDC noise (read as
        /// <c>HiSpeedAdcC0</c> in legacy EEPROMTool versions).
        /// </summary>
        private double hsAdcC0;

        /// <summary>
        /// Second constant term for the power function model (<i>C</i><sp p="70">0</sp>
        /// <i>y</i><sp p="70">x</sp>) used to compute power from ACDC noise (read as
        /// <c>HiSpeedAdcC1</c> in legacy EEPROMTool versions).
        /// </summary>
        private double hsAdcC1;

        /// <summary>
        /// The target value (in volts) used for automatically canceling the offset in the high
        /// speed ADC (read as <c>HiSpeedAdcOffsetTarget</c> in legacy EEPROMTool versions).
        /// </summary>
        private double hsAdcOffsetTarget;

        /// <summary>
        /// Resolution (in bits) for the DAC used for large dither for the ADC.
        /// </summary>
        private byte adcDitherDacResolution;

        /// <summary>
        /// Y-offset constant used in a linear model ( y = c1x + c0 ) for the DAC used
        /// for large dither for the ADC.
        /// </summary>
        private double adcDitherDacC0;

        /// <summary>
        /// Slope constant used in a linear model ( y = c1x + c0 ) for the DAC used for
        /// large dither for the ADC.
        /// </summary>
        private double adcDitherDacC1;

        /// <summary>
        /// Time delay (in seconds) used before reading the ADC during a large dither pulse
        /// (read as <c>AdcDitherDacDelay</c> in legacy EEPROMTool versions).
        /// </summary>
        private double adcDitherDacDelay;

        /// <summary>
        /// Resolution (in bits) for the DAC used for IDARK.
        /// </summary>
        private byte idarkDacResolution;

        /// <summary>
        /// Y-offset constant used in a linear model ( y = c1x + c0 ) for the DAC used
        /// for IDARK.
        /// </summary>
        private double idarkDacC0;

        /// <summary>
        /// Slope constant used in a linear model ( y = c1x + c0 ) for the DAC used
        /// for IDARK.
        /// </summary>
        private double idarkDacC1;

        /// <summary>
        /// Time delay (in seconds) used before reading the ADC during a tz pulse
        /// (read as <c>IdarkDacDelay</c> in legacy EEPROMTool versions).
        /// </summary>
        private double idarkDacDelay;

        /// <summary>
        /// Resolution (in bits) for the DAC used for VAPD.
        /// </summary>
        private byte vapdDacResolution;

        /// <summary>
        /// Time delay (in seconds) used before reading the ADC during a vamp pulse
        /// (read as <c>VapdDacDelay</c> in legacy EEPROMTool versions).
        /// </summary>
        private double vapdDacDelay;

        /// <summary>
        /// The adjusted maximum large dither amplitude, taking into account the additional
        /// 3V used for ramping.
        /// </summary>
        private double maxLargeDitherAmplitude;

        /// <summary>
        /// These four values are stored as signed 16-bit integers, in the order dpaq, depp,
        /// minimumEPP, eppd, in every layout.
        /// </summary>
        private short dpaq;
        private short depp;
        private short minimumEPP;
        private short eppd;

        /// <summary>
        /// Y-intercept for temperature (Celcius) to ADC linear model.
        /// </summary>
        private double apdTemperatureC0;

        /// <summary>
        /// Slope for temperature (Celcius) to ADC linear model.
        /// </summary>
        private double apdTemperatureC1 = 0.0625;

        /// <summary>
        /// TZOUT value over which IDARK adjustment cannot be done.
        /// </summary>
        private double idarkAdjustTzOutThreshold;

        /// <summary>
        /// Time delay used after the TZ+/- split chain selection.
        /// </summary>
        private double chainSelectionDelay = 0.01;

        /// <summary>
        /// Pulse period of the delay used for the ADC dither DAC.
        /// </summary>
        private double adcDitherDacDelayPeriod = 2.5e-08;

        /// <summary>
        /// Pulse period of the delay used for the IDARK DAC.
        /// </summary>
        private double idarkDacDelayPeriod = 2.5e-08;

        /// <summary>
        /// Pulse period of the delay used for the VAPD DAC.
        /// </summary>
        private double vapdDacDelayPeriod = 1e-06;

        /// <summary>
        /// Pulse period of the delay used after the TZ chain selection.
        /// </summary>
        private double chainSelectionDelayPeriod = 1e-06;

        /// <summary>
        /// DAC C0 value in range 0xxx for the VAPD value that achieves a targe Rayleigh
        /// level in low basic range scales (read as <c>VapdDacC0LowScale</c> in legacy
        /// EEPROMTool versions).
        /// </summary>
        private double vapdDacC0LowScale;

        /// <summary>
        /// DAC C1 slope value in range 0xxx for the VAPD value that achieves a targe Rayleigh
        /// level in low basic range scales (read as <c>VapdDacC1LowScale</c> in legacy
        /// EEPROMTool versions).
        /// </summary>
        private double vapdDacC1LowScale;

        /// <summary>
        /// DAC C0 value in range 1xxx for the VAPD value that achieves a targe Rayleigh
        /// level in high basic range scales (read as <c>VapdDacC0HighScale</c> in legacy
        /// EEPROMTool versions).
        /// </summary>
        private double vapdDacC0HighScale;

        /// <summary>
        /// DAC C1 slope value in range 1xxx for the VAPD value that achieves a targe Rayleigh
        /// level in high basic range scales (read as <c>VapdDacC1HighScale</c> in legacy
        /// EEPROMTool versions).
        /// </summary>
        private double vapdDacC1HighScale;

        /// <summary>
        /// Sequence delay after power on of amplifier (read as <c>AmpPowerUpDelay</c> in
        /// legacy EEPROMTool versions).
        /// </summary>
        private double ampPowerUpDelay;

        /// <summary>
        /// Sequence delay after power off of amplifier (read as <c>AmpPowerDownDelay</c> in
        /// legacy EEPROMTool versions).
        /// </summary>
        private double ampPowerDownDelay;

        /// <summary>
        /// Sequence delay after selection of APD gain path (read as
        /// <c>ApdGainSelectionDelay</c> in legacy EEPROMTool versions).
        /// </summary>
        private double apdGainSelectionDelay;

        /// <summary>
        /// Resolution (in bits) for the ADC used for reading the APD temperature (read as
        /// <c>AdcTempApdResolution</c> in legacy EEPROMTool versions).
        /// </summary>
        private byte adcTempApdResolution;

        /// <summary>
        /// Resolution (in bits) for the DAC used for setting the APD temperature
        /// (read as <c>DacTecApdResolution</c> in legacy EEPROMTool versions).
        /// </summary>
        private byte dacTecApdResolution;

        /// <summary>
        /// APD TEC supply current.
        /// </summary>
        private SupplyCurrent apdTecSupplyCurrent;

        /// <summary>
        /// Transition level (in volts) at which recovery check is performed at TEC control
        /// closing.
        /// </summary>
        private double transitionLevelForRecoveryCheck = 20;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="RxSection"/> class from
        /// serialized data.
        /// </summary>
        /// <param name="info">
        /// A <see cref="SerializationInfo"/> that holds the serialized object data.
        /// </param>
        /// <param name="context">
        /// A <see cref="StreamingContext"/> that contains contextual information about the
        /// source or destination.
        /// </param>
        [CLSCompliant(false)]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        protected RxSection(ISerializationInfo info, StreamingContext context) : base(info, context) {
            // A null info is rejected before the base class state is used.
            if (info == null) {
                throw new ArgumentNullException("info");
            }
            // Values are read in a fixed order, and one missing key ends the sequence. Data saved
            // before a key existed keeps every value read before it, while the rest keep their
            // field initializers, for example apdTemperatureC1 0.0625 and chainSelectionDelay
            // 0.01. Reference members not reached stay null, because this constructor does not run
            // the default constructor. New keys must therefore be added at the end.
            try {
                // The key strings must match those written in GetObjectData exactly, or the value
                // is treated as missing.
                this.vapdSupplyCurrent = (SupplyCurrent)info.GetValue("vapdSupplyCurrent", typeof(SupplyCurrent));
                this.apdList = (ApdCollection)info.GetValue("apdList", typeof(ApdCollection));
                this.tzList = (TzCollection)info.GetValue("tzList", typeof(TzCollection));
                this.vampList = (VampCollection)info.GetValue("vampList", typeof(VampCollection));
                this.vampInv = (Vamp)info.GetValue("vampInv", typeof(Vamp));
                this.hsAdcSamplingRate = info.GetDouble("hsAdcSamplingRate");
                this.hsAdcResolution = info.GetByte("hsAdcResolution");
                this.hsAdcC0 = info.GetDouble("hsAdcC0");
                this.hsAdcC1 = info.GetDouble("hsAdcC1");
                this.hsAdcOffsetTarget = info.GetDouble("hsAdcOffsetTarget");
                this.adcDitherDacResolution = info.GetByte("adcDitherDacResolution");
                this.adcDitherDacC0 = info.GetDouble("adcDitherDacC0");
                this.adcDitherDacC1 = info.GetDouble("adcDitherDacC1");
                this.adcDitherDacDelay = info.GetDouble("adcDitherDacDelay");
                this.idarkDacResolution = info.GetByte("idarkDacResolution");
                this.idarkDacC0 = info.GetDouble("idarkDacC0");
                this.idarkDacC1 = info.GetDouble("idarkDacC1");
                this.idarkDacDelay = info.GetDouble("idarkDacDelay");
                this.vapdDacResolution = info.GetByte("vapdDacResolution");
                this.vapdDacDelay = info.GetDouble("vapdDacDelay");
                this.maxLargeDitherAmplitude = info.GetDouble("maxLargeDitherAmplitude");
                this.dpaq = info.GetInt16("dpaq");
                this.depp = info.GetInt16("depp");
                this.minimumEPP = info.GetInt16("minimumEPP");
                this.eppd = info.GetInt16("eppd");
                this.apdTemperatureC0 = info.GetDouble("apdTemperatureC0");
                this.apdTemperatureC1 = info.GetDouble("apdTemperatureC1");
                this.idarkAdjustTzOutThreshold = info.GetDouble("idarkAdjustTzOutThreshold");
                this.chainSelectionDelay = info.GetDouble("chainSelectionDelay");
                this.adcDitherDacDelayPeriod = info.GetDouble("adcDitherDacDelayPeriod");
                this.idarkDacDelayPeriod = info.GetDouble("idarkDacDelayPeriod");
                this.vapdDacDelayPeriod = info.GetDouble("vapdDacDelayPeriod");
                this.chainSelectionDelayPeriod = info.GetDouble("chainSelectionDelayPeriod");
                this.transitionLevelForRecoveryCheck = info.GetDouble("transitionLevelForRecoveryCheck");
                this.vapdDacC0LowScale = info.GetDouble("vapdDacC0LowScale");
                this.vapdDacC1LowScale = info.GetDouble("vapdDacC1LowScale");
                this.vapdDacC0HighScale = info.GetDouble("vapdDacC0HighScale");
                this.vapdDacC1HighScale = info.GetDouble("vapdDacC1HighScale");
                this.ampPowerUpDelay = info.GetDouble("ampPowerUpDelay");
                this.ampPowerDownDelay = info.GetDouble("ampPowerDownDelay");
                this.apdGainSelectionDelay = info.GetDouble("apdGainSelectionDelay");
                this.adcTempApdResolution = info.GetByte("adcTempApdResolution");
                this.dacTecApdResolution = info.GetByte("dacTecApdResolution");
                // This is the last key. It may hold null, because its property accepts null.
                this.apdTecSupplyCurrent = (SupplyCurrent)info.GetValue("apdTecSupplyCurrent", typeof(SupplyCurrent));
            } catch (SerializationException) {
                // maintain support for OTDR SDK samples applications prior to 1.2.0.0 (see
                // implementation notes on RxSection)
            }
        }
        #endregion

        #region IEepromBase implementation
        /// <summary>
        /// Populates a <see cref="ISerializationInfo"/> with the data needed to serialize
        /// the target object.
        /// </summary>
        /// <param name="info">
        /// The <see cref="ISerializationInfo"/> to populate with data.
        /// </param>
        /// <param name="context">
        /// The destination for this serialization.
        /// </param>
        [CLSCompliant(false)]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        public override void GetObjectData(ISerializationInfo info, StreamingContext context) {
            // The base class adds its own values first. The key names here must not collide with
            // the base class's names.
            base.GetObjectData(info, context);
            info.AddValue("vapdSupplyCurrent", this.vapdSupplyCurrent);
            info.AddValue("apdList", this.apdList);
            info.AddValue("tzList", this.tzList);
            info.AddValue("vampList", this.vampList);
            info.AddValue("vampInv", this.vampInv);
            info.AddValue("hsAdcSamplingRate", this.hsAdcSamplingRate);
            info.AddValue("hsAdcResolution", this.hsAdcResolution);
            info.AddValue("hsAdcC0", this.hsAdcC0);
            info.AddValue("hsAdcC1", this.hsAdcC1);
            info.AddValue("hsAdcOffsetTarget", this.hsAdcOffsetTarget);
            info.AddValue("adcDitherDacResolution", this.adcDitherDacResolution);
            info.AddValue("adcDitherDacC0", this.adcDitherDacC0);
            info.AddValue("adcDitherDacC1", this.adcDitherDacC1);
            info.AddValue("adcDitherDacDelay", this.adcDitherDacDelay);
            info.AddValue("idarkDacResolution", this.idarkDacResolution);
            info.AddValue("idarkDacC0", this.idarkDacC0);
            info.AddValue("idarkDacC1", this.idarkDacC1);
            info.AddValue("idarkDacDelay", this.idarkDacDelay);
            info.AddValue("vapdDacResolution", this.vapdDacResolution);
            info.AddValue("vapdDacDelay", this.vapdDacDelay);
            info.AddValue("maxLargeDitherAmplitude", this.maxLargeDitherAmplitude);
            info.AddValue("dpaq", this.dpaq);
            info.AddValue("depp", this.depp);
            info.AddValue("minimumEPP", this.minimumEPP);
            info.AddValue("eppd", this.eppd);
            info.AddValue("apdTemperatureC0", this.apdTemperatureC0);
            info.AddValue("apdTemperatureC1", this.apdTemperatureC1);
            info.AddValue("idarkAdjustTzOutThreshold", this.idarkAdjustTzOutThreshold);
            info.AddValue("chainSelectionDelay", this.chainSelectionDelay);
            info.AddValue("adcDitherDacDelayPeriod", this.adcDitherDacDelayPeriod);
            info.AddValue("idarkDacDelayPeriod", this.idarkDacDelayPeriod);
            info.AddValue("vapdDacDelayPeriod", this.vapdDacDelayPeriod);
            info.AddValue("chainSelectionDelayPeriod", this.chainSelectionDelayPeriod);
            info.AddValue("transitionLevelForRecoveryCheck", this.transitionLevelForRecoveryCheck);
            info.AddValue("vapdDacC0LowScale", this.vapdDacC0LowScale);
            info.AddValue("vapdDacC1LowScale", this.vapdDacC1LowScale);
            info.AddValue("vapdDacC0HighScale", this.vapdDacC0HighScale);
            info.AddValue("vapdDacC1HighScale", this.vapdDacC1HighScale);
            info.AddValue("ampPowerUpDelay", this.ampPowerUpDelay);
            info.AddValue("ampPowerDownDelay", this.ampPowerDownDelay);
            info.AddValue("apdGainSelectionDelay", this.apdGainSelectionDelay);
            info.AddValue("adcTempApdResolution", this.adcTempApdResolution);
            info.AddValue("dacTecApdResolution", this.dacTecApdResolution);
            // Added last to match the reading order in the serialization constructor.
            info.AddValue("apdTecSupplyCurrent", this.apdTecSupplyCurrent);
        }

        /// <summary>
        /// Creates a deep copy of all properties that are themselves C# objects (subclasses
        /// of <see cref="object"/>).
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        protected override void CloneReferenceMembers() {
            // Each reference member is replaced by its own clone, so the copy shares no mutable
            // state with the source. The null checks cover members left null by old serialized
            // data or by an absent APD TEC supply current.
            base.CloneReferenceMembers();
            ICloneable temp = this.vapdSupplyCurrent;
            if (temp != null) {
                this.vapdSupplyCurrent = (SupplyCurrent)temp.Clone();
            }
            temp = this.apdList;
            if (temp != null) {
                this.apdList = (ApdCollection)temp.Clone();
            }
            temp = this.tzList;
            if (temp != null) {
                this.tzList = (TzCollection)temp.Clone();
            }
            temp = this.vampList;
            if (temp != null) {
                this.vampList = (VampCollection)temp.Clone();
            }
            temp = this.vampInv;
            if (temp != null) {
                this.vampInv = (Vamp)temp.Clone();
            }
            temp = this.apdTecSupplyCurrent;
            if (temp != null) {
                this.apdTecSupplyCurrent = (SupplyCurrent)temp.Clone();
            }
        }
        #endregion

        #region RxSection properties
        /// <summary>
        /// Gets or sets VAPD supply current.
        /// </summary>
        /// <exception cref="System.ArgumentNullException">
        /// <c>VapdSupplyCurrent</c> is being set and <c>value</c> is <c>null</c>.
        /// </exception>
        public SupplyCurrent VapdSupplyCurrent {
            get {
                return this.vapdSupplyCurrent;
            }

            // Null is refused because every binary writer calls Write on this member without
            // checking for null.
            set {
                if (value == null) {
                    throw new ArgumentNullException();
                }
                this.vapdSupplyCurrent = value;
            }
        }

        /// <summary>
        /// Gets or sets APD temperature cal table or, in the current implementation, data
        /// from the instrument's calibration that is used to accurately monitor the APD
        /// temperature while the APD TEC is cooling.
        /// </summary>
        /// <exception cref="System.ArgumentNullException">
        /// <c>ApdList</c> is being set and <c>value</c> is <c>null</c>.
        /// </exception>
        public ApdCollection ApdList {
            get {
                return this.apdList;
            }

            set {
                if (value == null) {
                    throw new ArgumentNullException();
                }
                this.apdList = value;
            }
        }

        /// <summary>
        /// Gets or sets IDARK adjustments (?).
        /// </summary>
        /// <exception cref="System.ArgumentNullException">
        /// <c>TzList</c> is being set and <c>value</c> is <c>null</c>.
        /// </exception>
        public TzCollection TzList {
            get {
                return this.tzList;
            }

            set {
                if (value == null) {
                    throw new ArgumentNullException();
                }
                this.tzList = value;
            }
        }

        /// <summary>
        /// Gets or sets VAPD adjustments.
        /// </summary>
        /// <exception cref="System.ArgumentNullException">
        /// <c>VampList</c> is being set and <c>value</c> is <c>null</c>.
        /// </exception>
        public VampCollection VampList {
            get {
                return this.vampList;
            }

            set {
                if (value == null) {
                    throw new ArgumentNullException();
                }
                this.vampList = value;
            }
        }

        /// <summary>
        /// Gets or sets inverted VAPD adjustments.
        /// </summary>
        /// <exception cref="System.ArgumentNullException">
        /// <c>VampInv</c> is being set and <c>value</c> is <c>null</c>.
        /// </exception>
        public Vamp VampInv {
            get {
                return this.vampInv;
            }

            set {
                if (value == null) {
                    throw new ArgumentNullException();
                }
                this.vampInv = value;
            }
        }

        /// <summary>
        /// Gets or sets the sampling rate (in Hertz) for the internal high-speed ADC used for
        /// the noise-for-noise-avg calibration (read as <c>HiSpeedAdcSamplingRate</c> in
        /// legacy EEPROMTool versions).
        /// </summary>
        public double HsAdcSamplingRate {
            get {
                return this.hsAdcSamplingRate;
            }

            set {
                this.hsAdcSamplingRate = value;
            }
        }

        /// <summary>
        /// Gets or sets the resolution (in bits) for the internal high-speed ADC used for
        /// the noise-for-noise-avg calibration (read as <c>HiSpeedAdcResolution</c> in
        /// legacy EEPROMTool versions).
        /// </summary>
        public byte HsAdcResolution {
            get {
                return this.hsAdcResolution;
            }

            set {
                this.hsAdcResolution = value;
            }
        }

        /// <summary>
        /// Gets or sets the first constant term for the power function model (<i>C</i>
        /// <sp p="70">0</sp><i>y</i><sp p="70">x</sp>) used to compute power from ACDC
        /// noise (read as <c>HiSpeedAdcC0</c> in legacy EEPROMTool versions).
        /// </summary>
        /// <unit>D3</unit>
        [Unit(Unit.dB)]
        public double HsAdcC0 {
            get {
                return this.hsAdcC0;
            }

            set {
                this.hsAdcC0 = value;
            }
        }

        /// <summary>
        /// Gets or sets the second constant term for the power function model (<i>C</i>
        /// <sp p="70">0</sp><i>y</i><sp p="70">x</sp>) used to compute power from ACDC
        /// noise (read as <c>HiSpeedAdcC1</c> in legacy EEPROMTool versions).
        /// </summary>
        public double HsAdcC1 {
            get {
                return this.hsAdcC1;
            }

            set {
                this.hsAdcC1 = value;
            }
        }

        /// <summary>
        /// Gets or sets the target value (in volts) used for automatically canceling the
        /// offset in the high speed ADC (read as <c>HiSpeedAdcOffsetTarget</c> in legacy
        /// EEPROMTool versions).
        /// </summary>
        /// <unit>D3</unit>
        [Unit(Unit.dB)]
        public double HsAdcOffsetTarget {
            get {
                return this.hsAdcOffsetTarget;
            }

            set {
                this.hsAdcOffsetTarget = value;
            }
        }

        /// <summary>
        /// Gets or sets the resolution (in bits) for the DAC used for large dither for the
        /// ADC.
        /// </summary>
        public byte AdcDitherDacResolution {
            get {
                return this.adcDitherDacResolution;
            }

            set {
                this.adcDitherDacResolution = value;
            }
        }

        /// <summary>
        /// Gets or sets the Y-offset constant used in a linear model ( y = c1x + c0 ) for
        /// the DAC used for large dither for the ADC.
        /// </summary>
        /// <unit>D3</unit>
        [Unit(Unit.dB)]
        public double AdcDitherDacC0 {
            get {
                return this.adcDitherDacC0;
            }

            set {
                this.adcDitherDacC0 = value;
            }
        }

        /// <summary>
        /// Gets or sets the slope constant used in a linear model ( y = c1x + c0 ) for the
        /// DAC used for large dither for the ADC.
        /// </summary>
        public double AdcDitherDacC1 {
            get {
                return this.adcDitherDacC1;
            }

            set {
                this.adcDitherDacC1 = value;
            }
        }

        /// <summary>
        /// Gets or sets the time delay (in seconds) used before reading the ADC during a
        /// large dither pulse (read as <c>AdcDitherDacDelay</c> in legacy EEPROMTool
        /// versions).
        /// </summary>
        public double AdcDitherDacDelay {
            get {
                return this.adcDitherDacDelay;
            }

            set {
                this.adcDitherDacDelay = value;
            }
        }

        /// <summary>
        /// Gets or sets the resolution (in bits) for the DAC used for IDARK.
        /// </summary>
        public byte IdarkDacResolution {
            get {
                return this.idarkDacResolution;
            }

            set {
                this.idarkDacResolution = value;
            }
        }

        /// <summary>
        /// Gets or sets the Y-offset constant used in a linear model ( y = c1x + c0 ) for
        /// the DAC used for IDARK.
        /// </summary>
        /// <unit>D3</unit>
        [Unit(Unit.dB)]
        public double IdarkDacC0 {
            get {
                return this.idarkDacC0;
            }

            set {
                this.idarkDacC0 = value;
            }
        }

        /// <summary>
        /// Gets or sets the slope constant used in a linear model ( y = c1x + c0 ) for the
        /// DAC used for IDARK.
        /// </summary>
        public double IdarkDacC1 {
            get {
                return this.idarkDacC1;
            }

            set {
                this.idarkDacC1 = value;
            }
        }

        /// <summary>
        /// Gets or sets the time delay (in seconds) used before reading the ADC during a tz
        /// pulse (read as <c>IdarkDacDelay</c> in legacy EEPROMTool versions).
        /// </summary>
        public double IdarkDacDelay {
            get {
                return this.idarkDacDelay;
            }

            set {
                this.idarkDacDelay = value;
            }
        }

        /// <summary>
        /// Gets or sets the resolution (in bits) for the DAC used for VAPD.
        /// </summary>
        public byte VapdDacResolution {
            get {
                return this.vapdDacResolution;
            }

            set {
                this.vapdDacResolution = value;
            }
        }

        /// <summary>
        /// Gets or sets the time delay (in seconds) used before reading the ADC during a
        /// vamp pulse (read as <c>VapdDacDelay</c> in legacy EEPROMTool versions).
        /// </summary>
        public double VapdDacDelay {
            get {
                return this.vapdDacDelay;
            }

            set {
                this.vapdDacDelay = value;
            }
        }

        /// <summary>
        /// Gets or sets the adjusted maximum large dither amplitude, taking into account the
        /// additional 3V used for ramping.
        /// </summary>
        /// <unit>D3</unit>
        [Unit(Unit.dB)]
        public double MaxLargeDitherAmplitude {
            get {
                return this.maxLargeDitherAmplitude;
            }

            set {
                this.maxLargeDitherAmplitude = value;
            }
        }

        /// <summary>
        /// The setting, pulled from the EEPROM, used to compute the <c>InvVapdBits</c>
        /// property when computing the closing adjustment <c>VapdAdjust</c> ( <c>VapdAdjust
        /// = (InvVap + closingOffsetInVolts)/vapdVPerBits)</c> which is computed during
        /// EEPROM transfers to calculate the closing adjustment.
        /// </summary>
        public short dPAQ {
            get {
                return this.dpaq;
            }

            set {
                this.dpaq = value;
            }
        }

        /// <summary>
        /// The setting, pulled from the EEPROM, used to compute the <c>InvVapdBits</c>
        /// property when computing the closing adjustment <c>VapdAdjust</c> ( <c>VapdAdjust
        /// = (InvVap + closingOffsetInVolts)/vapdVPerBits)</c> which is computed during
        /// EEPROM transfers to calculate the closing adjustment.
        /// </summary>
        public short dEPP {
            get {
                return this.depp;
            }

            set {
                this.depp = value;
            }
        }

        /// <summary>
        /// HIGH level is set to V rounded to nearest uV; LOW level is from cal table
        /// (range [-70,-55]dBm).
        /// Used by getEpp API function with range argument set to 1.
        /// </summary>
        public short MinimumEPP {
            get {
                return this.minimumEPP;
            }

            set {
                this.minimumEPP = value;
            }
        }

        /// <summary>
        /// HIGH level is set to V rounded to nearest mV; LOW level is from cal table
        /// (range [-40,-35]dBm).
        /// Used by getEpp API function with range argument set to 0.
        /// </summary>
        public short EPPd {
            get {
                return this.eppd;
            }

            set {
                this.eppd = value;
            }
        }

        /// <summary>
        /// Gets or sets y-intercept for temperature (Celcius) to ADC linear model.
        /// </summary>
        /// <unit>D3</unit>
        [Unit(Unit.C)]
        public double ApdTemperatureC0 {
            get {
                return this.apdTemperatureC0;
            }

            set {
                this.apdTemperatureC0 = value;
            }
        }

        /// <summary>
        /// Gets or sets slope for temperature (Celcius) to ADC linear model.
        /// </summary>
        public double ApdTemperatureC1 {
            get {
                return this.apdTemperatureC1;
            }

            set {
                this.apdTemperatureC1 = value;
            }
        }

        /// <summary>
        /// Gets or sets the TZOUT value over which IDARK adjustment cannot be done.
        /// </summary>
        /// <unit>D3</unit>
        [Unit(Unit.dB)]
        public double IdarkAdjustTzOutThreshold {
            get {
                return this.idarkAdjustTzOutThreshold;
            }

            set {
                this.idarkAdjustTzOutThreshold = value;
            }
        }

        /// <summary>
        /// Gets or sets the time delay (in seconds) used after the TZ+/- split chain
        /// selection for the first compensation of either IDARK or TZOUT (read as
        /// <c>ChainSelectionDelay</c> in legacy EEPROMTool versions).
        /// </summary>
        /// <remarks>
        /// See also <c>SetTzChainSelectionDelay()</c>.
        /// </remarks>
        /// <unit>D2</unit>
        [Unit(Unit.us)]
        public double ChainSelectionDelay {
            get {
                return this.chainSelectionDelay;
            }

            set {
                this.chainSelectionDelay = value;
            }
        }

        /// <summary>
        /// Gets or sets the time delay (in seconds) used before reading the ADC during a
        /// large dither pulse (read as <c>AdcDitherDacDelay</c> in legacy EEPROMTool
        /// versions).
        /// </summary>
        [Unit(Unit.us)]
        public double AdcDitherDacDelayPeriod {
            get {
                return this.adcDitherDacDelayPeriod;
            }

            set {
                this.adcDitherDacDelayPeriod = value;
            }
        }

        /// <summary>
        /// Gets or sets the time delay (in seconds) used before reading the ADC during a tz
        /// pulse (read as <c>IdarkDacDelay</c> in legacy EEPROMTool versions).
        /// </summary>
        [Unit(Unit.us)]
        public double IdarkDacDelayPeriod {
            get {
                return this.idarkDacDelayPeriod;
            }

            set {
                this.idarkDacDelayPeriod = value;
            }
        }

        /// <summary>
        /// Gets or sets the time delay (in seconds) used before reading the ADC during a
        /// vamp pulse (read as <c>VapdDacDelay</c> in legacy EEPROMTool versions).
        /// </summary>
        [Unit(Unit.us)]
        public double VapdDacDelayPeriod {
            get {
                return this.vapdDacDelayPeriod;
            }

            set {
                this.vapdDacDelayPeriod = value;
            }
        }

        /// <summary>
        /// The delay (in microseconds) between the TZ chain selections, (tzChainSel) and the
        /// TZ FET's being turned on (tzFetOn).
        /// </summary>
        /// <remarks>
        /// This corresponds to a legacy EEPROMTool EEPROM field that follows the old naming
        /// scheme (that field is called <c>AdcDitherDacDelay</c>).
        /// <para>
        /// See also <c>SetTzFetOnDelay()</c>.
        /// </para>
        /// </remarks>
        /// <value>The delay (in microseconds) between TZ chain selection and either FET on.
        /// </value>
        /// <unit>D2</unit>
        [Unit(Unit.us)]
        public double ChainSelectionDelayPeriod {
            get {
                return this.chainSelectionDelayPeriod;
            }

            set {
                this.chainSelectionDelayPeriod = value;
            }
        }

        /// <summary>
        /// Gets or sets the transition level (in volts) at which recovery check is performed
        /// at TEC control closing.
        /// </summary>
        public double TransitionLevelForRecoveryCheck {
            get {
                return this.transitionLevelForRecoveryCheck;
            }

            set {
                this.transitionLevelForRecoveryCheck = value;
            }
        }

        /// <summary>
        /// Gets or sets the DAC C0 value in range 0xxx for the VAPD value that achieves a
        /// targe Rayleigh level in low basic range scales (read as <c>VapdDacC0LowScale</c>
        /// in legacy EEPROMTool versions).
        /// </summary>
        /// <unit>D3</unit>
        [Unit(Unit.dB)]
        public double VapdDacC0LowScale {
            get {
                return this.vapdDacC0LowScale;
            }

            set {
                this.vapdDacC0LowScale = value;
            }
        }

        /// <summary>
        /// Gets or sets the DAC C1 value in range 0xxx for the VAPD value that achieves a
        /// targe Rayleigh level in low basic range scales (read as <c>VapdDacC1LowScale</c>
        /// in legacy EEPROMTool versions).
        /// </summary>
        public double VapdDacC1LowScale {
            get {
                return this.vapdDacC1LowScale;
            }

            set {
                this.vapdDacC1LowScale = value;
            }
        }

        /// <summary>
        /// Gets or sets the DAC C0 value in range 1xxx for the VAPD value that achieves a
        /// targe Rayleigh level in high basic range scales (read as <c>VapdDacC0HighScale</c>
        /// in legacy EEPROMTool versions).
        /// </summary>
        /// <unit>D3</unit>
        [Unit(Unit.dB)]
        public double VapdDacC0HighScale {
            get {
                return this.vapdDacC0HighScale;
            }

            set {
                this.vapdDacC0HighScale = value;
            }
        }

        /// <summary>
        /// Gets or sets the DAC C1 value in range 1xxx for the VAPD value that achieves a
        /// targe Rayleigh level in high basic range scales (read as <c>VapdDacC1HighScale</c>
        /// in legacy EEPROMTool versions).
        /// </summary>
        public double VapdDacC1HighScale {
            get {
                return this.vapdDacC1HighScale;
            }

            set {
                this.vapdDacC1HighScale = value;
            }
        }

        /// <summary>
        /// Gets or sets the sequence delay after power on of amplifier (read as
        /// <c>AmpPowerUpDelay</c> in legacy EEPROMTool versions).
        /// </summary>
        /// <unit>D2</unit>
        [Unit(Unit.us)]
        public double AmpPowerUpDelay {
            get {
                return this.ampPowerUpDelay;
            }

            set {
                this.ampPowerUpDelay = value;
            }
        }

        /// <summary>
        /// Gets or sets the sequence delay after power off of amplifier (read as
        /// <c>AmpPowerDownDelay</c> in legacy EEPROMTool versions).
        /// </summary>
        [Unit(Unit.us)]
        public double AmpPowerDownDelay {
            get {
                return this.ampPowerDownDelay;
            }

            set {
                this.ampPowerDownDelay = value;
            }
        }

        /// <summary>
        /// Gets or sets the sequence delay after selection of APD gain path (read as
        /// <c>ApdGainSelectionDelay</c> in legacy EEPROMTool versions).
        /// </summary>
        [Unit(Unit.us)]
        public double ApdGainSelectionDelay {
            get {
                return this.apdGainSelectionDelay;
            }

            set {
                this.apdGainSelectionDelay = value;
            }
        }

        /// <summary>
        /// Gets or sets the resolution (in bits) for the ADC used for reading the APD
        /// temperature (read as <c>AdcTempApdResolution</c> in legacy EEPROMTool versions).
        /// </summary>
        public byte AdcTempApdResolution {
            get {
                return this.adcTempApdResolution;
            }

            set {
                this.adcTempApdResolution = value;
            }
        }

        /// <summary>
        /// Gets or sets the resolution (in bits) for the DAC used for setting the APD
        /// temperature (read as <c>DacTecApdResolution</c> in legacy EEPROMTool versions).
        /// </summary>
        public byte DacTecApdResolution {
            get {
                return this.dacTecApdResolution;
            }

            set {
                this.dacTecApdResolution = value;
            }
        }

        /// <summary>
        /// APD TEC supply current.
        /// </summary>
        public SupplyCurrent ApdTecSupplyCurrent {
            get {
                return this.apdTecSupplyCurrent;
            }

            // Unlike the other reference properties, this accepts null. Null means "absent", and
            // version 10 writes it as a false flag with no data.
            set {
                this.apdTecSupplyCurrent = value;
            }
        }
        #endregion

        #region EepromBase implementation
        /// <summary>
        /// Initializes a new instance of the <see cref="RxSection"/> class and populates
        /// it with settings read from the EEPROM memory of the instrument.
        /// </summary>
        /// <param name="reader">
        /// The binary reader that was opened to the EEPROM memory file.
        /// </param>
        internal RxSection(EepromBinaryReader reader) : base(reader) {
        }

        /// <summary>
        /// Gets the version of the unit.
        /// </summary>
        /// <value>The version of the unit.</value>
        protected internal override byte BinaryFormatVersion {
            // This is the newest layout both Read and Write understand. Raising it needs matching
            // ReadVersionN and WriteVersionN methods and new cases in both switches.
            get {
                return 10;
            }
        }
        
        /// <summary>
        /// Reads this instance from the specified reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        internal override void Read(EepromBinaryReader reader, byte version) {
            // Only versions 1 through 10 can be read. Any other version byte throws before
            // anything is consumed from the reader, so no field of this instance is changed.
            switch (version) {
                case 1: this.ReadVersion1(reader); break;
                case 2: this.ReadVersion2(reader); break;
                case 3: this.ReadVersion3(reader); break;
                case 4: this.ReadVersion4(reader); break;
                case 5: this.ReadVersion5(reader); break;
                case 6: this.ReadVersion6(reader); break;
                case 7: this.ReadVersion7(reader); break;
                case 8: this.ReadVersion8(reader); break;
                case 9: this.ReadVersion9(reader); break;
                case 10: this.ReadVersion10(reader); break;
                default: throw new UnknownEepromVersionException(false, this.GetType().FullName, (int)version);
            }
        }

        /// <summary>
        /// Writes the data in this instance to the specified writer.
        /// </summary>
        /// <param name="writer">The writer.</param>
        internal override void Write(EepromBinaryWriter writer, byte version) {
            // Versions 1 through 6 all produce the version 6 layout. Asking for an older version
            // still writes the fields added in versions 3 to 6, and a reader that expects the
            // shorter layout would misread everything after the first added field.
            switch (version) {
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                    this.WriteVersion6(writer); break;
                 // Version 7 inserts the high-scale VAPD coefficients, so it needs its own writer.
                 // Versions 8 to 10 build on it by appending fields.
                 case 7:
                    this.WriteVersion7(writer); break;
                case 8: this.WriteVersion8(writer); break;
                case 9: this.WriteVersion9(writer); break;
                case 10: this.WriteVersion10(writer); break;
                // The true flag marks this as a write. The read path passes false for the same
                // exception type.
                default: throw new UnknownEepromVersionException(true, this.GetType().FullName, (int)version);
            }
        }
        #endregion

        #region Version Save and Load methods
        /// <summary>
        /// Version 1 layout. The collections come last, in the order tz, vamp, apd and then the
        /// inverted vamp, and every later version keeps that order.
        /// </summary>
        private void ReadVersion1(EepromBinaryReader reader) {
            this.hsAdcResolution = reader.ReadByte();
            // The sampling rate is stored as one byte of whole megahertz. A stored 40 becomes
            // 40,000,000 Hz, so only 0 to 255 MHz in whole steps can come from memory.
            this.hsAdcSamplingRate = ((double)reader.ReadByte()) * 1000000.0;
            // Every numeric field is stored as a 32-bit float. The second argument to ReadSingle
            // is chosen per field and is the same in every version for that field; keep it
            // unchanged when a field is read in a new layout.
            this.hsAdcC0 = reader.ReadSingle(ApdGainEpsilon);
            this.hsAdcC1 = reader.ReadSingle(0.000001);
            this.hsAdcOffsetTarget = reader.ReadSingle(ApdGainEpsilon);
            this.adcDitherDacResolution = reader.ReadByte();
            this.adcDitherDacC0 = reader.ReadSingle(0.0001);
            this.adcDitherDacC1 = reader.ReadSingle(0.00000001);
            this.adcDitherDacDelay = reader.ReadSingle(0.000000001);
            this.idarkDacResolution = reader.ReadByte();
            this.idarkDacC0 = reader.ReadSingle(0.000000000001);
            this.idarkDacC1 = reader.ReadSingle(0.000000000001);
            this.idarkDacDelay = reader.ReadSingle(0.000000001);
            this.vapdDacResolution = reader.ReadByte();
            this.vapdDacC0LowScale = reader.ReadSingle(ApdGainEpsilon);
            this.vapdDacC1LowScale = reader.ReadSingle(0.000001);
            this.vapdDacDelay = reader.ReadSingle(0.0000001);
            this.vapdSupplyCurrent = new SupplyCurrent(reader);
            this.apdTemperatureC0 = reader.ReadSingle(0.01);
            this.apdTemperatureC1 = reader.ReadSingle(0.000001);
            // Version 1 holds an extra 16-bit value at this position that no field keeps. It must
            // still be consumed so that the fields after it line up.
            reader.ReadUInt16();
            this.maxLargeDitherAmplitude = reader.ReadSingle(0.00001);
            this.dpaq = reader.ReadInt16();
            this.depp = reader.ReadInt16();
            this.minimumEPP = reader.ReadInt16();
            // This is a second 16-bit value that exists only in version 1 and is read and dropped
            // for the same alignment reason.
            reader.ReadUInt16();
            this.eppd = reader.ReadInt16();
            this.tzList = new TzCollection(reader);
            this.vampList = new VampCollection(reader);
            this.apdList = new ApdCollection(reader);
            this.vampInv = new Vamp(reader);
            // This runs only after every field, including the collections, has been read, so it
            // sees the stored delay. Any stored value strictly between 4 and 6 microseconds is
            // replaced by 100 microseconds. A later write stores the replacement, so the original
            // value does not survive a round trip.
            if ((this.idarkDacDelay > 0.000004) && (this.idarkDacDelay < 0.000006)) {
                this.idarkDacDelay = 0.0001;
            }
        }

        /// <summary>
        /// This is the same as version 1 without the two discarded 16-bit values. Fields first
        /// stored in later versions are not touched, so they keep their initializer values or
        /// whatever this instance already held.
        /// </summary>
        private void ReadVersion2(EepromBinaryReader reader) {
            this.hsAdcResolution = reader.ReadByte();
            this.hsAdcSamplingRate = ((double)reader.ReadByte()) * 1000000.0;
            this.hsAdcC0 = reader.ReadSingle(ApdGainEpsilon);
            this.hsAdcC1 = reader.ReadSingle(0.000001);
            this.hsAdcOffsetTarget = reader.ReadSingle(ApdGainEpsilon);
            this.adcDitherDacResolution = reader.ReadByte();
            this.adcDitherDacC0 = reader.ReadSingle(0.0001);
            this.adcDitherDacC1 = reader.ReadSingle(0.00000001);
            this.adcDitherDacDelay = reader.ReadSingle(0.000000001);
            this.idarkDacResolution = reader.ReadByte();
            this.idarkDacC0 = reader.ReadSingle(0.000000000001);
            this.idarkDacC1 = reader.ReadSingle(0.000000000001);
            this.idarkDacDelay = reader.ReadSingle(0.000000001);
            this.vapdDacResolution = reader.ReadByte();
            this.vapdDacC0LowScale = reader.ReadSingle(ApdGainEpsilon);
            this.vapdDacC1LowScale = reader.ReadSingle(0.000001);
            this.vapdDacDelay = reader.ReadSingle(0.0000001);
            this.vapdSupplyCurrent = new SupplyCurrent(reader);
            this.apdTemperatureC0 = reader.ReadSingle(0.01);
            this.apdTemperatureC1 = reader.ReadSingle(0.000001);
            this.maxLargeDitherAmplitude = reader.ReadSingle(0.00001);
            this.dpaq = reader.ReadInt16();
            this.depp = reader.ReadInt16();
            this.minimumEPP = reader.ReadInt16();
            this.eppd = reader.ReadInt16();
            this.tzList = new TzCollection(reader);
            this.vampList = new VampCollection(reader);
            this.apdList = new ApdCollection(reader);
            this.vampInv = new Vamp(reader);
            if ((this.idarkDacDelay > 0.000004) && (this.idarkDacDelay < 0.000006)) {
                this.idarkDacDelay = 0.0001;
            }
        }

        private void ReadVersion3(
            EepromBinaryReader reader
            ) {
            // NOTE: Changed to support eeprom storage for ADC CAL.
            this.hsAdcResolution = reader.ReadByte();
            this.hsAdcSamplingRate = ((double)reader.ReadByte()) * 1000000.0;
            this.hsAdcC0 = reader.ReadSingle(ApdGainEpsilon);
            this.hsAdcC1 = reader.ReadSingle(0.000001);
            this.hsAdcOffsetTarget = reader.ReadSingle(ApdGainEpsilon);
            // Version 3 adds this threshold directly after the offset target. Every later version
            // keeps it at this position.
            this.idarkAdjustTzOutThreshold = reader.ReadSingle(0.00001);
            this.adcDitherDacResolution = reader.ReadByte();
            this.adcDitherDacC0 = reader.ReadSingle(0.0001);
            this.adcDitherDacC1 = reader.ReadSingle(0.00000001);
            this.adcDitherDacDelay = reader.ReadSingle(0.000000001);
            this.idarkDacResolution = reader.ReadByte();
            this.idarkDacC0 = reader.ReadSingle(0.000000000001);
            this.idarkDacC1 = reader.ReadSingle(0.000000000001);
            this.idarkDacDelay = reader.ReadSingle(0.000000001);
            this.vapdDacResolution = reader.ReadByte();
            this.vapdDacC0LowScale = reader.ReadSingle(ApdGainEpsilon);
            this.vapdDacC1LowScale = reader.ReadSingle(0.000001);
            this.vapdDacDelay = reader.ReadSingle(0.0000001);
            this.vapdSupplyCurrent = new SupplyCurrent(reader);
            this.apdTemperatureC0 = reader.ReadSingle(0.01);
            this.apdTemperatureC1 = reader.ReadSingle(0.000001);
            this.maxLargeDitherAmplitude = reader.ReadSingle(0.00001);
            this.dpaq = reader.ReadInt16();
            this.depp = reader.ReadInt16();
            this.minimumEPP = reader.ReadInt16();
            this.eppd = reader.ReadInt16();
            this.tzList = new TzCollection(reader);
            this.vampList = new VampCollection(reader);
            this.apdList = new ApdCollection(reader);
            this.vampInv = new Vamp(reader);
            // This is here for backwards compatibility.  Some older eeproms set the
            // idarkDacDelay to 5e-6.  See defect 1572.
            if ((this.idarkDacDelay > 0.000004) && (this.idarkDacDelay < 0.000006)) {
                this.idarkDacDelay = 0.0001;
            }
        }

        private void ReadVersion4(
            EepromBinaryReader reader
            ) {
            // NOTE: Changed to support eeprom storage for VAPD closing offset.
            this.hsAdcResolution = reader.ReadByte();
            this.hsAdcSamplingRate = ((double)reader.ReadByte()) * 1000000.0;
            this.hsAdcC0 = reader.ReadSingle(ApdGainEpsilon);
            this.hsAdcC1 = reader.ReadSingle(0.000001);
            this.hsAdcOffsetTarget = reader.ReadSingle(ApdGainEpsilon);
            this.idarkAdjustTzOutThreshold = reader.ReadSingle(0.00001);
            this.adcDitherDacResolution = reader.ReadByte();
            this.adcDitherDacC0 = reader.ReadSingle(0.0001);
            this.adcDitherDacC1 = reader.ReadSingle(0.00000001);
            this.adcDitherDacDelay = reader.ReadSingle(0.000000001);
            this.idarkDacResolution = reader.ReadByte();
            this.idarkDacC0 = reader.ReadSingle(0.000000000001);
            this.idarkDacC1 = reader.ReadSingle(0.000000000001);
            this.idarkDacDelay = reader.ReadSingle(0.000000001);
            this.vapdDacResolution = reader.ReadByte();
            this.vapdDacC0LowScale = reader.ReadSingle(ApdGainEpsilon);
            this.vapdDacC1LowScale = reader.ReadSingle(0.000001);
            this.vapdDacDelay = reader.ReadSingle(0.0000001);
            this.vapdSupplyCurrent = new SupplyCurrent(reader);
            this.apdTemperatureC0 = reader.ReadSingle(0.01);
            this.apdTemperatureC1 = reader.ReadSingle(0.000001);
            // Version 4 adds the chain selection delay between the APD temperature coefficients
            // and the maximum dither amplitude.
            this.chainSelectionDelay = reader.ReadSingle(0.000001);
            this.maxLargeDitherAmplitude = reader.ReadSingle(0.00001);
            this.dpaq = reader.ReadInt16();
            this.depp = reader.ReadInt16();
            this.minimumEPP = reader.ReadInt16();
            this.eppd = reader.ReadInt16();
            this.tzList = new TzCollection(reader);
            this.vampList = new VampCollection(reader);
            this.apdList = new ApdCollection(reader);
            this.vampInv = new Vamp(reader);
            // This is here for backwards compatibility.  Some older eeproms set the
            // idarkDacDelay to 5e-6.  See defect 1572.
            if ((this.idarkDacDelay > 0.000004) && (this.idarkDacDelay < 0.000006)) {
                this.idarkDacDelay = 0.0001;
            }
        }

        private void ReadVersion5(
            EepromBinaryReader reader
            ) {
            // NOTE: Changed to support ADC dither dac pulse type delay.
            this.hsAdcResolution = reader.ReadByte();
            this.hsAdcSamplingRate = ((double)reader.ReadByte()) * 1000000.0;
            this.hsAdcC0 = reader.ReadSingle(ApdGainEpsilon);
            this.hsAdcC1 = reader.ReadSingle(0.000001);
            this.hsAdcOffsetTarget = reader.ReadSingle(ApdGainEpsilon);
            this.idarkAdjustTzOutThreshold = reader.ReadSingle(0.00001);
            this.adcDitherDacResolution = reader.ReadByte();
            this.adcDitherDacC0 = reader.ReadSingle(0.0001);
            this.adcDitherDacC1 = reader.ReadSingle(0.00000001);
            this.adcDitherDacDelay = reader.ReadSingle(0.000000001);
            // Version 5 puts a pulse period right after each of the four delays: ADC dither,
            // IDARK, VAPD and chain selection.
            this.adcDitherDacDelayPeriod = reader.ReadSingle(PulseEpsilon);
            this.idarkDacResolution = reader.ReadByte();
            this.idarkDacC0 = reader.ReadSingle(0.000000000001);
            this.idarkDacC1 = reader.ReadSingle(0.000000000001);
            this.idarkDacDelay = reader.ReadSingle(0.000000001);
            this.idarkDacDelayPeriod = reader.ReadSingle(PulseEpsilon);
            this.vapdDacResolution = reader.ReadByte();
            this.vapdDacC0LowScale = reader.ReadSingle(ApdGainEpsilon);
            this.vapdDacC1LowScale = reader.ReadSingle(0.000001);
            this.vapdDacDelay = reader.ReadSingle(0.0000001);
            this.vapdDacDelayPeriod = reader.ReadSingle(PulseEpsilon);
            this.vapdSupplyCurrent = new SupplyCurrent(reader);
            this.apdTemperatureC0 = reader.ReadSingle(0.01);
            this.apdTemperatureC1 = reader.ReadSingle(0.000001);
            this.chainSelectionDelay = reader.ReadSingle(0.000001);
            this.chainSelectionDelayPeriod = reader.ReadSingle(PulseEpsilon);
            this.maxLargeDitherAmplitude = reader.ReadSingle(0.00001);
            this.dpaq = reader.ReadInt16();
            this.depp = reader.ReadInt16();
            this.minimumEPP = reader.ReadInt16();
            this.eppd = reader.ReadInt16();
            this.tzList = new TzCollection(reader);
            this.vampList = new VampCollection(reader);
            this.apdList = new ApdCollection(reader);
            this.vampInv = new Vamp(reader);
            // This is here for backwards compatibility.  Some older eeproms set the
            // idarkDacDelay to 5e-6.  See defect 1572.
            if ((this.idarkDacDelay > 0.000004) && (this.idarkDacDelay < 0.000006)) {
                this.idarkDacDelay = 0.0001;
            }
        }

        private void ReadVersion6(
            EepromBinaryReader reader
            ) {
            // NOTE: Changed to move dither dac to last step of sequence and add recovery
            // transition level parameter.
            this.hsAdcResolution = reader.ReadByte();
            this.hsAdcSamplingRate = ((double)reader.ReadByte()) * 1000000.0;
            this.hsAdcC0 = reader.ReadSingle(ApdGainEpsilon);
            this.hsAdcC1 = reader.ReadSingle(0.000001);
            this.hsAdcOffsetTarget = reader.ReadSingle(ApdGainEpsilon);
            this.idarkAdjustTzOutThreshold = reader.ReadSingle(0.00001);
            this.adcDitherDacResolution = reader.ReadByte();
            this.adcDitherDacC0 = reader.ReadSingle(0.0001);
            this.adcDitherDacC1 = reader.ReadSingle(0.00000001);
            this.adcDitherDacDelay = reader.ReadSingle(0.000000001);
            this.adcDitherDacDelayPeriod = reader.ReadSingle(PulseEpsilon);
            this.idarkDacResolution = reader.ReadByte();
            this.idarkDacC0 = reader.ReadSingle(0.000000000001);
            this.idarkDacC1 = reader.ReadSingle(0.000000000001);
            this.idarkDacDelay = reader.ReadSingle(0.000000001);
            this.idarkDacDelayPeriod = reader.ReadSingle(PulseEpsilon);
            this.vapdDacResolution = reader.ReadByte();
            this.vapdDacC0LowScale = reader.ReadSingle(ApdGainEpsilon);
            this.vapdDacC1LowScale = reader.ReadSingle(0.000001);
            this.vapdDacDelay = reader.ReadSingle(0.0000001);
            this.vapdDacDelayPeriod = reader.ReadSingle(PulseEpsilon);
            this.vapdSupplyCurrent = new SupplyCurrent(reader);
            this.apdTemperatureC0 = reader.ReadSingle(0.01);
            this.apdTemperatureC1 = reader.ReadSingle(0.000001);
            this.chainSelectionDelay = reader.ReadSingle(0.000001);
            this.chainSelectionDelayPeriod = reader.ReadSingle(PulseEpsilon);
            this.maxLargeDitherAmplitude = reader.ReadSingle(0.00001);
            this.dpaq = reader.ReadInt16();
            this.depp = reader.ReadInt16();
            this.minimumEPP = reader.ReadInt16();
            this.eppd = reader.ReadInt16();
            // Version 6 adds the recovery transition level after eppd and before the collections.
            // Older layouts leave it at its initializer of 20.
            this.transitionLevelForRecoveryCheck = reader.ReadSingle(0.01);
            this.tzList = new TzCollection(reader);
            this.vampList = new VampCollection(reader);
            this.apdList = new ApdCollection(reader);
            this.vampInv = new Vamp(reader);
            // This is here for backwards compatibility.  Some older eeproms set the
            // idarkDacDelay to 5e-6.  See defect 1572.
            if ((this.idarkDacDelay > 0.000004) && (this.idarkDacDelay < 0.000006)) {
                this.idarkDacDelay = 0.0001;
            }
        }

        /// <summary>
        /// This writes fields in exactly the order of ReadVersion6. The high-scale VAPD
        /// coefficients and every field from versions 8 to 10 are not written, so they are lost
        /// when this layout is used.
        /// </summary>
        private void WriteVersion6(
            EepromBinaryWriter writer
            ) {
            writer.Write(this.hsAdcResolution);
            // The Hz value is divided back to megahertz and cast to a byte. The cast truncates, so
            // 40,500,000 Hz is written as 40 and reads back as 40,000,000 Hz.
            writer.Write((byte)(this.hsAdcSamplingRate / 1000000.0));
            // Values are narrowed from double to float, so precision beyond a float is lost on
            // every write. A value read back will not always equal the one set in memory.
            writer.Write((float)(this.hsAdcC0));
            writer.Write((float)(this.hsAdcC1));
            writer.Write((float)(this.hsAdcOffsetTarget));
            writer.Write((float)(this.idarkAdjustTzOutThreshold));
            writer.Write(this.adcDitherDacResolution);
            writer.Write((float)(this.adcDitherDacC0));
            writer.Write((float)(this.adcDitherDacC1));
            writer.Write((float)(this.adcDitherDacDelay));
            writer.Write((float)(this.adcDitherDacDelayPeriod));
            writer.Write(this.idarkDacResolution);
            writer.Write((float)(this.idarkDacC0));
            writer.Write((float)(this.idarkDacC1));
            writer.Write((float)(this.idarkDacDelay));
            writer.Write((float)(this.idarkDacDelayPeriod));
            writer.Write(this.vapdDacResolution);
            writer.Write((float)(this.vapdDacC0LowScale));
            writer.Write((float)(this.vapdDacC1LowScale));
            writer.Write((float)(this.vapdDacDelay));
            writer.Write((float)(this.vapdDacDelayPeriod));
            ((IEepromBinarySave)this.vapdSupplyCurrent).Write(writer);
            writer.Write((float)(this.apdTemperatureC0));
            writer.Write((float)(this.apdTemperatureC1));
            writer.Write((float)(this.chainSelectionDelay));
            writer.Write((float)(this.chainSelectionDelayPeriod));
            writer.Write((float)(this.maxLargeDitherAmplitude));
            writer.Write(this.dpaq);
            writer.Write(this.depp);
            writer.Write(this.minimumEPP);
            writer.Write(this.eppd);
            writer.Write((float)(this.transitionLevelForRecoveryCheck));
            ((IEepromBinarySave)this.tzList).Write(writer);
            ((IEepromBinarySave)this.vampList).Write(writer);
            ((IEepromBinarySave)this.apdList).Write(writer);
            ((IEepromBinarySave)this.vampInv).Write(writer);
        }

        private void ReadVersion7(
            EepromBinaryReader reader
            ) {
            // NOTE: Changed to separate high and low basic range VAPD settings.
            this.hsAdcResolution = reader.ReadByte();
            this.hsAdcSamplingRate = ((double)reader.ReadByte()) * 1000000.0;
            this.hsAdcC0 = reader.ReadSingle(ApdGainEpsilon);
            this.hsAdcC1 = reader.ReadSingle(0.000001);
            this.hsAdcOffsetTarget = reader.ReadSingle(ApdGainEpsilon);
            this.idarkAdjustTzOutThreshold = reader.ReadSingle(0.00001);
            this.adcDitherDacResolution = reader.ReadByte();
            this.adcDitherDacC0 = reader.ReadSingle(0.0001);
            this.adcDitherDacC1 = reader.ReadSingle(0.00000001);
            this.adcDitherDacDelay = reader.ReadSingle(0.000000001);
            this.adcDitherDacDelayPeriod = reader.ReadSingle(PulseEpsilon);
            this.idarkDacResolution = reader.ReadByte();
            this.idarkDacC0 = reader.ReadSingle(0.000000000001);
            this.idarkDacC1 = reader.ReadSingle(0.000000000001);
            this.idarkDacDelay = reader.ReadSingle(0.000000001);
            this.idarkDacDelayPeriod = reader.ReadSingle(PulseEpsilon);
            this.vapdDacResolution = reader.ReadByte();
            this.vapdDacC0LowScale = reader.ReadSingle(ApdGainEpsilon);
            this.vapdDacC1LowScale = reader.ReadSingle(0.000001);
            // Version 7 inserts the high-scale C0 and C1 values after the low-scale pair. Versions
            // 1 to 6 never set them, so they stay 0 or keep their earlier value.
            this.vapdDacC0HighScale = reader.ReadSingle(ApdGainEpsilon);
            this.vapdDacC1HighScale = reader.ReadSingle(0.000001);
            this.vapdDacDelay = reader.ReadSingle(0.0000001);
            this.vapdDacDelayPeriod = reader.ReadSingle(PulseEpsilon);
            this.vapdSupplyCurrent = new SupplyCurrent(reader);
            this.apdTemperatureC0 = reader.ReadSingle(0.01);
            this.apdTemperatureC1 = reader.ReadSingle(0.000001);
            this.chainSelectionDelay = reader.ReadSingle(0.000001);
            this.chainSelectionDelayPeriod = reader.ReadSingle(PulseEpsilon);
            this.maxLargeDitherAmplitude = reader.ReadSingle(0.00001);
            this.dpaq = reader.ReadInt16();
            this.depp = reader.ReadInt16();
            this.minimumEPP = reader.ReadInt16();
            this.eppd = reader.ReadInt16();
            this.transitionLevelForRecoveryCheck = reader.ReadSingle(0.01);
            this.tzList = new TzCollection(reader);
            this.vampList = new VampCollection(reader);
            this.apdList = new ApdCollection(reader);
            this.vampInv = new Vamp(reader);
            // This is here for backwards compatibility.  Some older eeproms set the
            // idarkDacDelay to 5e-6.  See defect 1572.
            if ((this.idarkDacDelay > 0.000004) && (this.idarkDacDelay < 0.000006)) {
                this.idarkDacDelay = 0.0001;
            }
        }

        private void WriteVersion7(
            EepromBinaryWriter writer
            ) {
            // This must mirror ReadVersion7 field for field. Versions 8, 9 and 10 call it first
            // and then append their own fields, so any change here changes those layouts too.
            writer.Write(this.hsAdcResolution);
            writer.Write((byte)(this.hsAdcSamplingRate / 1000000.0));
            writer.Write((float)(this.hsAdcC0));
            writer.Write((float)(this.hsAdcC1));
            writer.Write((float)(this.hsAdcOffsetTarget));
            writer.Write((float)(this.idarkAdjustTzOutThreshold));
            writer.Write(this.adcDitherDacResolution);
            writer.Write((float)(this.adcDitherDacC0));
            writer.Write((float)(this.adcDitherDacC1));
            writer.Write((float)(this.adcDitherDacDelay));
            writer.Write((float)(this.adcDitherDacDelayPeriod));
            writer.Write(this.idarkDacResolution);
            writer.Write((float)(this.idarkDacC0));
            writer.Write((float)(this.idarkDacC1));
            writer.Write((float)(this.idarkDacDelay));
            writer.Write((float)(this.idarkDacDelayPeriod));
            writer.Write(this.vapdDacResolution);
            writer.Write((float)(this.vapdDacC0LowScale));
            writer.Write((float)(this.vapdDacC1LowScale));
            writer.Write((float)(this.vapdDacC0HighScale));
            writer.Write((float)(this.vapdDacC1HighScale));
            writer.Write((float)(this.vapdDacDelay));
            writer.Write((float)(this.vapdDacDelayPeriod));
            ((IEepromBinarySave)this.vapdSupplyCurrent).Write(writer);
            writer.Write((float)(this.apdTemperatureC0));
            writer.Write((float)(this.apdTemperatureC1));
            writer.Write((float)(this.chainSelectionDelay));
            writer.Write((float)(this.chainSelectionDelayPeriod));
            writer.Write((float)(this.maxLargeDitherAmplitude));
            writer.Write(this.dpaq);
            writer.Write(this.depp);
            writer.Write(this.minimumEPP);
            writer.Write(this.eppd);
            writer.Write((float)(this.transitionLevelForRecoveryCheck));
            ((IEepromBinarySave)this.tzList).Write(writer);
            ((IEepromBinarySave)this.vampList).Write(writer);
            ((IEepromBinarySave)this.apdList).Write(writer);
            ((IEepromBinarySave)this.vampInv).Write(writer);
        }

        /// <summary>
        /// Read order matters: the version 7 reader, including its IDARK delay replacement,
        /// completes before the appended delays are read.
        /// </summary>
        private void ReadVersion8(
            EepromBinaryReader reader
            ) {
            this.ReadVersion7(reader);
            this.ampPowerUpDelay = reader.ReadSingle(PulseEpsilon);
            this.ampPowerDownDelay = reader.ReadSingle(PulseEpsilon);
        }
        
        private void WriteVersion8(
            EepromBinaryWriter writer
            ) {
            this.WriteVersion7(writer);
            writer.Write((float)(this.ampPowerUpDelay));
            writer.Write((float)(this.ampPowerDownDelay));
        }

        private void ReadVersion9(
            EepromBinaryReader reader
            ) {
            this.ReadVersion8(reader);
            this.apdGainSelectionDelay = reader.ReadSingle(0.000001);
        }

        private void WriteVersion9(
            EepromBinaryWriter writer
            ) {
            this.WriteVersion8(writer);
            writer.Write((float)(this.apdGainSelectionDelay));
        }

        private void ReadVersion10(
            EepromBinaryReader reader
            ) {
            this.ReadVersion9(reader);
            // Version 10 appends two resolution bytes and an optional supply current.
            this.adcTempApdResolution = reader.ReadByte();
            this.dacTecApdResolution = reader.ReadByte();
            // A boolean flag tells whether the APD TEC supply current follows. When it is false,
            // nothing more is read and the field keeps its previous value; for an instance built
            // from memory that value is null.
            if (reader.ReadBoolean()) {
                this.apdTecSupplyCurrent = new SupplyCurrent(reader);
            }
        }

        private void WriteVersion10(
            EepromBinaryWriter writer
            ) {
            this.WriteVersion9(writer);
            writer.Write(this.adcTempApdResolution);
            writer.Write(this.dacTecApdResolution);
            // The presence flag is written before the object. A null field writes only false,
            // which ReadVersion10 reads back as "absent".
            writer.Write(this.apdTecSupplyCurrent != null);
            if (this.apdTecSupplyCurrent != null) {
                ((IEepromBinarySave)this.apdTecSupplyCurrent).Write(writer);
            }
        }
        #endregion

        #region ISerializable implementation
        /// <summary>
        /// Initializes a new instance of the <see cref="RxSection"/> class from
        /// serialized data.
        /// </summary>
        /// <param name="info">
        /// A <see cref="SerializationInfo"/> that holds the serialized object data.
        /// </param>
        /// <param name="context">
        /// The source of the serialized data.
        /// </param>
        protected RxSection(SerializationInfo info, StreamingContext context)
            : this(new SerializationInfoWrapper(info), context) {
        }

        /// <summary>
        /// Populates a <see cref="SerializationInfo"/> with the data needed to serialize
        /// the target object.
        /// </summary>
        /// <param name="info">
        /// The <see cref="SerializationInfo"/> to populate with data.
        /// </param>
        /// <param name="context">
        /// The destination for this serialization.
        /// </param>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context) {
            // Both serialization entry points wrap the framework info and share one key set.
            // Changing a key in the shared method changes it for both.
            this.GetObjectData(new SerializationInfoWrapper(info), context);
        }
        #endregion
    }
}
