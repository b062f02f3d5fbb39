/*
 * Holds an instrument's calibration record: identity strings, production and calibration dates,
 * the numeric, receive, transmit, optical and supply-current sections, optional second optical
 * block, ADC patch and thermistor, and power-meter channel settings. The record can be saved and
 * restored in two ways: as named values through the serialization-info overloads, or as a binary
 * layout chosen by a version byte from 1 to 8. Each binary ReadVersionN and WriteVersionN mirror
 * each other field for field, and from version 5 on each layout calls the previous one and appends
 * its new fields. The lookup methods search the transmit and receive sections for a pulsor, APD,
 * gain mode or optical block, and combine the receive-chain bandwidths.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.Instrument.Eeprom
{
    /// <summary>
    /// Defined the calibration information for the instrument that contains it.
    /// </summary>
    [Serializable]
    [EepromGuidAttribute("{902E2E6F-E92E-479B-AD71-17B06FC4C9AD}")]
    public class Calibration : EepromBase, ISerializable
    {
        #region Variables

        /// <summary>
        /// Like the other string fields, this starts empty and its setter keeps it non-null; in
        /// layouts 1 to 3 it occupies a fixed 4-character slot, so longer values are cut to 4
        /// characters on write.
        /// </summary>
        private string originalPcbVersion = string.Empty;

        private string updatedPcbVersion = string.Empty;

        /// <summary>
        /// Occupies a fixed 15-character slot in layouts 1 to 3; from layout 4 on it is
        /// length-prefixed and keeps its full length.
        /// </summary>
        private string pcbSerialNumber = string.Empty;

        private string originalProductVersion = string.Empty;

        private string updatedProductVersion = string.Empty;

        /// <summary>
        /// Binary layouts store only year, month and day, so any time of day is lost on a round
        /// trip and comes back as midnight UTC.
        /// </summary>
        private DateTime productionDate;

        private DateTime lastCalibrationDate;

        /// <summary>
        /// The public constructor creates this and the next three sections plus the supply current;
        /// every binary writer calls Write on all five, so they must not be null when writing.
        /// </summary>
        private Numeric numeric;

        private RxSection rxSection;

        private TxSection txSection;

        private Optical optical;

        private SupplyCurrent powerEnableSupplyCurrent;

        /// <summary>
        /// Occupies a fixed 10-character slot in layouts 1 to 3.
        /// </summary>
        private string productSerialNumber = string.Empty;

        /// <summary>
        /// Written as a single byte in every binary layout and as an int in named-value
        /// serialization.
        /// </summary>
        private BoxType boxType;

        private DevelopmentPhase developmentPhase;

        /// <summary>
        /// Occupies a fixed 50-character slot in layouts 1 to 3.
        /// </summary>
        private string modelName = string.Empty;

        /// <summary>
        /// Optional: null means absent. Layouts 2 and later write a presence flag before it, and
        /// layout 1 never sets it.
        /// </summary>
        private AdcPatch adcPatch;

        /// <summary>
        /// Layout 1 has no slot for this, so reading version 1 assigns a fixed value; layout 3
        /// stores it in 10 characters.
        /// </summary>
        private string supportedFiberCodes = string.Empty;

        /// <summary>
        /// Optional second optical block, present from layout 3. FindOptical returns it only for a
        /// port that matches its own OutputPort.
        /// </summary>
        private Optical optical2;

        /// <summary>
        /// Present from layout 4 on; earlier layouts leave it empty.
        /// </summary>
        private string txPcbSerialNumber = string.Empty;

        /// <summary>
        /// Stored as an unsigned 16-bit value from layout 4, so only 0 to 65535 survive a binary
        /// round trip.
        /// </summary>
        private int nonStandardProductNumber;

        /// <summary>
        /// Present from layout 5, written as one byte.
        /// </summary>
        private ModuleFamily otdrFamily;

        /// <summary>
        /// Layout 6 packs this into the low 7 bits of one byte shared with the output port; layout
        /// 8 also stores it as a full 32-bit value, which replaces the packed one on read.
        /// </summary>
        private Kernos.Optical.DetectorType powerMeterCh1DetectorType;

        /// <summary>
        /// In the packed layout 6 byte only zero versus non-zero survives, so any non-zero port
        /// reads back as 1 unless layout 8 restores it.
        /// </summary>
        private byte powerMeterCh1OutputPort;

        /// <summary>
        /// Optional, present from layout 7 behind a presence flag.
        /// </summary>
        private Thermistor thermistor;

        /// <summary>
        /// This and the two coefficients below are present from layout 7 and are written whether or
        /// not a thermistor exists.
        /// </summary>
        private byte peripheralAdcResolution;

        /// <summary>
        /// Held as a double but stored as a 32-bit float in binary layouts, so extra precision is
        /// lost on a round trip.
        /// </summary>
        private double peripheralAdcC0;

        private double peripheralAdcC1;

        /// <summary>
        /// Present only in layout 8.
        /// </summary>
        private bool olmReady;

        /// <summary>
        /// This and the next field exist only in layout 8; older layouts leave them at their
        /// defaults.
        /// </summary>
        private Kernos.Optical.DetectorType powerMeterCh2DetectorType;

        private byte powerMeterCh2OutputPort;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates the five always-required sections so a new instance can be written at once; the
        /// optional second optical block, ADC patch and thermistor stay null.
        /// </summary>
        public Calibration()
        {
            this.numeric = new Numeric();
            this.rxSection = new RxSection();
            this.txSection = new TxSection();
            this.optical = new Optical();
            this.powerEnableSupplyCurrent = new SupplyCurrent();
        }

        #endregion

        #region Serialization

        /// <summary>
        /// Used for deserialization.
        /// </summary>
        [CLSCompliant(false)]
        protected Calibration(Ralsanex.Kernos.ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // Keys are looked up by name, so their order here does not matter. A missing key
            // throws SerializationException, which the outer catch swallows, so every field after
            // the first missing one keeps its default. Because this constructor does not chain to
            // the public one, the section fields can then be null.
            try
            {
                this.originalPcbVersion = info.GetString("originalPcbVersion");
                this.updatedPcbVersion = info.GetString("updatedPcbVersion");
                this.pcbSerialNumber = info.GetString("pcbSerialNumber");
                this.originalProductVersion = info.GetString("originalProductVersion");
                this.updatedProductVersion = info.GetString("updatedProductVersion");
                this.productionDate = info.GetDateTime("productionDate");
                this.lastCalibrationDate = info.GetDateTime("lastCalibrationDate");
                this.numeric = (Numeric)info.GetValue("numeric", typeof(Numeric));
                this.rxSection = (RxSection)info.GetValue("rxSection", typeof(RxSection));
                this.txSection = (TxSection)info.GetValue("txSection", typeof(TxSection));
                this.optical = (Optical)info.GetValue("optical", typeof(Optical));
                this.powerEnableSupplyCurrent = (SupplyCurrent)info.GetValue("powerEnableSupplyCurrent", typeof(SupplyCurrent));
                this.productSerialNumber = info.GetString("productSerialNumber");
                this.boxType = (BoxType)info.GetInt32("boxType");
                this.developmentPhase = (DevelopmentPhase)info.GetInt32("developmentPhase");
                this.modelName = info.GetString("modelName");
                this.adcPatch = (AdcPatch)info.GetValue("adcPatch", typeof(AdcPatch));
                this.supportedFiberCodes = info.GetString("supportedFiberCodes");
                this.optical2 = (Optical)info.GetValue("optical2", typeof(Optical));
                this.txPcbSerialNumber = info.GetString("txPcbSerialNumber");
                this.nonStandardProductNumber = info.GetInt32("nonStandardProductNumber");
                this.otdrFamily = (ModuleFamily)info.GetInt32("otdrFamily");
                // The inner catch lets data without the channel-1 keys keep loading the thermistor
                // and later fields instead of stopping here.
                try
                {
                    this.powerMeterCh1DetectorType = (Kernos.Optical.DetectorType)info.GetInt32("powerMeterCh1DetectorType");
                    this.powerMeterCh1OutputPort = info.GetByte("powerMeterCh1OutputPort");
                }
                catch (SerializationException)
                {
                }
                this.thermistor = (Thermistor)info.GetValue("thermistor", typeof(Thermistor));
                this.peripheralAdcResolution = info.GetByte("peripheralAdcResolution");
                this.peripheralAdcC0 = info.GetDouble("peripheralAdcC0");
                this.peripheralAdcC1 = info.GetDouble("peripheralAdcC1");
                this.olmReady = info.GetBoolean("olmReady");
                // Channel-2 values are read last, so data that lacks them still has every earlier
                // field filled in.
                this.powerMeterCh2DetectorType = (Kernos.Optical.DetectorType)info.GetInt32("powerMeterCh2DetectorType");
                this.powerMeterCh2OutputPort = info.GetByte("powerMeterCh2OutputPort");
            }
            catch (SerializationException)
            {
            }
        }

        /// <summary>
        /// Used for serialization.
        /// </summary>
        [CLSCompliant(false)]
        public override void GetObjectData(Ralsanex.Kernos.ISerializationInfo info, StreamingContext context)
        {
            // The base data goes in first. Every key name below must match the one read in the
            // protected constructor, or that field and all later ones are lost on load.
            base.GetObjectData(info, context);

            info.AddValue("originalPcbVersion", this.originalPcbVersion);
            info.AddValue("updatedPcbVersion", this.updatedPcbVersion);
            info.AddValue("pcbSerialNumber", this.pcbSerialNumber);
            info.AddValue("originalProductVersion", this.originalProductVersion);
            info.AddValue("updatedProductVersion", this.updatedProductVersion);
            info.AddValue("productionDate", this.productionDate);
            info.AddValue("lastCalibrationDate", this.lastCalibrationDate);
            info.AddValue("numeric", this.numeric);
            info.AddValue("rxSection", this.rxSection);
            info.AddValue("txSection", this.txSection);
            info.AddValue("optical", this.optical);
            info.AddValue("powerEnableSupplyCurrent", this.powerEnableSupplyCurrent);
            info.AddValue("productSerialNumber", this.productSerialNumber);
            // Enums are stored as ints; the reading constructor casts them back with GetInt32.
            info.AddValue("boxType", (int)this.boxType);
            info.AddValue("developmentPhase", (int)this.developmentPhase);
            info.AddValue("modelName", this.modelName);
            info.AddValue("adcPatch", this.adcPatch);
            info.AddValue("supportedFiberCodes", this.supportedFiberCodes);
            info.AddValue("optical2", this.optical2);
            info.AddValue("txPcbSerialNumber", this.txPcbSerialNumber);
            info.AddValue("nonStandardProductNumber", this.nonStandardProductNumber);
            info.AddValue("otdrFamily", (int)this.otdrFamily);
            // The channel-1 keys are always written, even though the reader tolerates their
            // absence.
            info.AddValue("powerMeterCh1DetectorType", (int)this.powerMeterCh1DetectorType);
            info.AddValue("powerMeterCh1OutputPort", this.powerMeterCh1OutputPort);
            info.AddValue("thermistor", this.thermistor);
            info.AddValue("peripheralAdcResolution", this.peripheralAdcResolution);
            info.AddValue("peripheralAdcC0", this.peripheralAdcC0);
            info.AddValue("peripheralAdcC1", this.peripheralAdcC1);
            info.AddValue("olmReady", this.olmReady);
            info.AddValue("powerMeterCh2DetectorType", (int)this.powerMeterCh2DetectorType);
            info.AddValue("powerMeterCh2OutputPort", this.powerMeterCh2OutputPort);
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// Required by the ICloneable interface.
        /// </summary>
        protected override void CloneReferenceMembers()
        {
            // Replaces each non-null sub-object field with the result of its own Clone, so this
            // instance stops sharing those objects with the one it was copied from; null optional
            // members stay null.
            base.CloneReferenceMembers();

            // One ICloneable variable is reused for every member; each branch casts the clone back
            // to the field's type.
            ICloneable clonable = this.numeric;
            if (clonable != null)
            {
                this.numeric = (Numeric)clonable.Clone();
            }

            clonable = this.rxSection;
            if (clonable != null)
            {
                this.rxSection = (RxSection)clonable.Clone();
            }

            clonable = this.txSection;
            if (clonable != null)
            {
                this.txSection = (TxSection)clonable.Clone();
            }

            clonable = this.optical;
            if (clonable != null)
            {
                this.optical = (Optical)clonable.Clone();
            }

            clonable = this.powerEnableSupplyCurrent;
            if (clonable != null)
            {
                this.powerEnableSupplyCurrent = (SupplyCurrent)clonable.Clone();
            }

            clonable = this.adcPatch;
            if (clonable != null)
            {
                this.adcPatch = (AdcPatch)clonable.Clone();
            }

            // The second optical block may be null, and then it is left as is.
            clonable = this.optical2;

            if (clonable != null)
            {
                this.optical2 = (Optical)clonable.Clone();
            }

            clonable = this.thermistor;
            if (clonable != null)
            {
                this.thermistor = (Thermistor)clonable.Clone();
            }
        }

        #endregion

        #region Public Properties

        public string OriginalPcbVersion
        {
            get
            {
                return this.originalPcbVersion;
            }
            set
            {
                // Null and empty both become string.Empty. The binary writers call CopyTo or Write
                // on these strings, so they rely on the field never being null.
                if (string.IsNullOrEmpty(value))
                {
                    this.originalPcbVersion = string.Empty;
                }
                else
                {
                    this.originalPcbVersion = value;
                }
            }
        }

        public string UpdatedPcbVersion
        {
            get
            {
                return this.updatedPcbVersion;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    this.updatedPcbVersion = string.Empty;
                }
                else
                {
                    this.updatedPcbVersion = value;
                }
            }
        }

        public string PcbSerialNumber
        {
            get
            {
                return this.pcbSerialNumber;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    this.pcbSerialNumber = string.Empty;
                }
                else
                {
                    this.pcbSerialNumber = value;
                }
            }
        }

        public string OriginalProductVersion
        {
            get
            {
                return this.originalProductVersion;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    this.originalProductVersion = string.Empty;
                }
                else
                {
                    this.originalProductVersion = value;
                }
            }
        }

        public string UpdatedProductVersion
        {
            get
            {
                return this.updatedProductVersion;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    this.updatedProductVersion = string.Empty;
                }
                else
                {
                    this.updatedProductVersion = value;
                }
            }
        }

        public DateTime ProductionDate
        {
            get
            {
                return this.productionDate;
            }
            set
            {
                // An Unspecified value is relabelled as UTC without shifting its clock time; a
                // Local value is rejected below. The binary readers set the field directly and
                // always produce UTC.
                if (value.Kind == DateTimeKind.Unspecified)
                {
                    value = DateTime.SpecifyKind(value, DateTimeKind.Utc);
                }
                else if (value.Kind != DateTimeKind.Utc)
                {
                    throw new ArgumentException("The given DateTime is not UTC.");
                }

                this.productionDate = value;
            }
        }

        public DateTime LastCalibrationDate
        {
            get
            {
                return this.lastCalibrationDate;
            }
            set
            {
                // Same rule as ProductionDate: Unspecified becomes UTC unchanged, anything other
                // than UTC throws.
                if (value.Kind == DateTimeKind.Unspecified)
                {
                    value = DateTime.SpecifyKind(value, DateTimeKind.Utc);
                }
                else if (value.Kind != DateTimeKind.Utc)
                {
                    throw new ArgumentException("The given DateTime is not UTC.");
                }

                this.lastCalibrationDate = value;
            }
        }

        public Numeric Numeric
        {
            get
            {
                return this.numeric;
            }

            set
            {
                // Rejects null because every binary writer calls Write on this section directly.
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                this.numeric = value;
            }
        }

        public RxSection RxSection
        {
            get
            {
                return this.rxSection;
            }

            set
            {
                // Required for the same reason as Numeric: the writers and the lookup methods
                // dereference it without checking.
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                this.rxSection = value;
            }
        }

        public TxSection TxSection
        {
            get
            {
                return this.txSection;
            }

            set
            {
                // Required: FindPulsor walks this section's pulsor list without a null check.
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                this.txSection = value;
            }
        }

        public Optical Optical
        {
            get
            {
                return this.optical;
            }

            set
            {
                // Required: FindOptical falls back to this block for every port that optical2 does
                // not match.
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                this.optical = value;
            }
        }

        public SupplyCurrent PowerEnableSupplyCurrent
        {
            get
            {
                return this.powerEnableSupplyCurrent;
            }

            set
            {
                // Required: every binary layout writes the supply current unconditionally.
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                this.powerEnableSupplyCurrent = value;
            }
        }

        public string ProductSerialNumber
        {
            get
            {
                return this.productSerialNumber;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    this.productSerialNumber = string.Empty;
                }
                else
                {
                    this.productSerialNumber = value;
                }
            }
        }

        public BoxType BoxType
        {
            get
            {
                return this.boxType;
            }

            set
            {
                this.boxType = value;
            }
        }

        public DevelopmentPhase DevelopmentPhase
        {
            get
            {
                return this.developmentPhase;
            }

            set
            {
                this.developmentPhase = value;
            }
        }

        public string ModelName
        {
            get
            {
                return this.modelName;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    this.modelName = string.Empty;
                }
                else
                {
                    this.modelName = value;
                }
            }
        }

        public AdcPatch AdcPatch
        {
            get
            {
                return this.adcPatch;
            }
            set
            {
                // Accepts null, which the writers from layout 2 on record as an absent patch.
                this.adcPatch = value;
            }
        }

        public string SupportedFiberCodes
        {
            get
            {
                return this.supportedFiberCodes;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    this.supportedFiberCodes = string.Empty;
                }
                else
                {
                    this.supportedFiberCodes = value;
                }
            }
        }

        public Optical Optical2
        {
            get
            {
                return this.optical2;
            }

            set
            {
                // Accepts null; with no second block FindOptical returns the first block for every
                // port.
                this.optical2 = value;
            }
        }

        public string TxPcbSerialNumber
        {
            get
            {
                return this.txPcbSerialNumber;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    this.txPcbSerialNumber = string.Empty;
                }
                else
                {
                    this.txPcbSerialNumber = value;
                }
            }
        }

        public int NonStandardProductNumber
        {
            get
            {
                return this.nonStandardProductNumber;
            }
            set
            {
                this.nonStandardProductNumber = value;
            }
        }

        public ModuleFamily OtdrFamily
        {
            get
            {
                return this.otdrFamily;
            }
            set
            {
                this.otdrFamily = value;
            }
        }

        public Kernos.Optical.DetectorType PowerMeterCh1DetectorType
        {
            get
            {
                return this.powerMeterCh1DetectorType;
            }
            set
            {
                this.powerMeterCh1DetectorType = value;
            }
        }

        public byte PowerMeterCh1OutputPort
        {
            get
            {
                return this.powerMeterCh1OutputPort;
            }
            set
            {
                this.powerMeterCh1OutputPort = value;
            }
        }

        /// <remarks>
        /// Can only be <see langword="null"/> on instruments
        /// that were manufactured before Temperature Monitoring was added.
        /// </remarks>
        public Thermistor Thermistor
        {
            get
            {
                return this.thermistor;
            }
            set
            {
                // Accepts null; layout 7 and later then write false for the thermistor flag and
                // nothing else.
                this.thermistor = value;
            }
        }

        /// <remarks>
        /// Should always be set on instruments that have <see cref="Thermistor"/>.
        /// </remarks>
        public byte PeripheralAdcResolution
        {
            get
            {

                return this.peripheralAdcResolution;

            }
            set
            {

                this.peripheralAdcResolution = value;

            }
        }

        /// <remarks>
        /// Should always be set on instruments that have <see cref="Thermistor"/>.
        /// </remarks>
        [Unit(Unit.uV)]
        public double PeripheralAdcC0
        {
            get
            {

                return this.peripheralAdcC0;

            }
            set
            {

                // Values are narrowed to float when written in layout 7, so for example 0.1 reads
                // back as the nearest float, about 0.1000000015.
                this.peripheralAdcC0 = value;

            }
        }

        /// <remarks>
        /// Should always be set on instruments that have <see cref="Thermistor"/>.
        /// </remarks>
        public double PeripheralAdcC1
        {
            get
            {

                return this.peripheralAdcC1;

            }
            set
            {

                this.peripheralAdcC1 = value;

            }
        }

        public bool OlmReady
        {
            get
            {

                return this.olmReady;

            }
            set
            {

                // Written only in layout 8; older layouts read it back as false.
                this.olmReady = value;

            }
        }

        public Kernos.Optical.DetectorType PowerMeterCh2DetectorType {
            get
            {
                return this.powerMeterCh2DetectorType;
            }
            set
            {
                // Only layout 8 and named-value serialization store this.
                this.powerMeterCh2DetectorType = value;
            }
        }

        public byte PowerMeterCh2OutputPort {
            get
            {
                return this.powerMeterCh2OutputPort;
            }
            set
            {
                this.powerMeterCh2OutputPort = value;
            }
        }
        #endregion

        #region Public Methods

        public Apd FindApd(byte position)
        {
            // Default overload: a missing APD throws instead of returning null.
            return FindApd(position, true);
        }

        public Apd FindApd(byte position, bool throwIfNotFound)
        {
            // The search itself is done by the APD list; this only passes the position and throw
            // flag through.
            return this.rxSection.ApdList.FindApd(position, throwIfNotFound);
        }

        public Pulsor FindPulsor([Unit(Unit.nm)] double wavelength)
        {
            // Default overload: a missing wavelength throws.
            return FindPulsor(wavelength, true);
        }

        public Pulsor FindPulsor([Unit(Unit.nm)] double wavelength, bool throwIfNotFound)
        {
            // Returns the first pulsor in list order whose laser's nominal wavelength is within
            // WavelengthEpsilon of the request; pulsors without a laser are skipped.
            foreach (Pulsor pulsor in this.txSection.PulsorList)
            {
                if (pulsor.Laser != null)
                {
                    if (Math.Abs(wavelength - pulsor.Laser.NominalWavelength) < WavelengthEpsilon)
                    {
                        return pulsor;
                    }
                }
            }

            // With throwIfNotFound false the caller gets null and must check for it.
            if (throwIfNotFound)
            {
                throw new ArgumentException(
                    String.Format(
                        CultureInfo.CurrentCulture,
                        "Unable to find the laser for wavelength {0}.",
                        wavelength),
                    "wavelength");
            }

            return null;
        }

        public Pulsor FindPulsor([Unit(Unit.nm)] double wavelength, Kernos.Optical.FiberCode fiberCode)
        {
            // Default overload: throws when neither an exact nor a same-group fiber match exists.
            return FindPulsor(wavelength, fiberCode, true);
        }

        /// <summary>
        /// Among pulsors at the requested wavelength, an exact fiber-code match wins at once;
        /// otherwise the first laser whose fiber code is in the same group as the requested one is
        /// returned. For example, a request for SingleModeConventional at a wavelength where the
        /// first laser is SingleModeNonzeroDispersionShifted and a later one is
        /// SingleModeConventional returns the later one.
        /// </summary>
        public Pulsor FindPulsor([Unit(Unit.nm)] double wavelength, Kernos.Optical.FiberCode fiberCode, bool throwIfNotFound)
        {
            Pulsor compatiblePulsor = null;
            Pulsor bestCompatiblePulsor = null;

            foreach (Pulsor pulsor in this.txSection.PulsorList)
            {
                if (pulsor.Laser != null)
                {
                    if (Math.Abs(wavelength - pulsor.Laser.NominalWavelength) < WavelengthEpsilon)
                    {
                        // An exact fiber-code match ends the search immediately, ahead of any
                        // group match already seen.
                        if (fiberCode == pulsor.Laser.FiberCode)
                        {
                            return pulsor;
                        }
                        else if (compatiblePulsor == null)
                        {
                            compatiblePulsor = pulsor;
                        }

                        // The group test runs only until a group match is recorded, so the first
                        // matching laser in list order is kept while the loop still looks for an
                        // exact match.
                        if (bestCompatiblePulsor == null)
                        {
                            switch (fiberCode)
                            {
                                // First group: the two single-mode codes listed here are treated
                                // as interchangeable with each other.
                                case Kernos.Optical.FiberCode.SingleModeConventional:
                                case Kernos.Optical.FiberCode.SingleModeNonzeroDispersionShifted:
                                    switch (pulsor.Laser.FiberCode)
                                    {
                                        case Kernos.Optical.FiberCode.SingleModeConventional:
                                        case Kernos.Optical.FiberCode.SingleModeNonzeroDispersionShifted:
                                            bestCompatiblePulsor = pulsor;
                                            break;
                                    }
                                    break;

                                // Second group: these four codes are interchangeable with each
                                // other but not with the first group. A requested code outside
                                // both groups can only be satisfied by an exact match.
                                case Kernos.Optical.FiberCode.SingleModeDispersionShifted:
                                case Kernos.Optical.FiberCode.Norrazoå_LAF:
                                case Kernos.Optical.FiberCode.NorrazoåProLAF:
                                case Kernos.Optical.FiberCode.TrueWåReduced:
                                    switch (pulsor.Laser.FiberCode)
                                    {
                                        case Kernos.Optical.FiberCode.SingleModeDispersionShifted:
                                        case Kernos.Optical.FiberCode.Norrazoå_LAF:
                                        case Kernos.Optical.FiberCode.NorrazoåProLAF:
                                        case Kernos.Optical.FiberCode.TrueWåReduced:
                                            bestCompatiblePulsor = pulsor;
                                            break;
                                    }
                                    break;
                            }
                            // This moves on to the next laser, so a later exact match is still
                            // found.
                            continue;
                        }
                    }
                }
            }

            // Reached only when no exact match exists; a group match is returned ahead of the
            // not-found handling.
            if (bestCompatiblePulsor != null)
            {
                return bestCompatiblePulsor;
            }

            // Lasers at the right wavelength whose fiber code fits neither rule end up here, the
            // same as a wavelength with no laser at all.
            if (throwIfNotFound)
            {
                throw new ArgumentException(
                    String.Format(
                        CultureInfo.CurrentCulture,
                        "Unable to find the laser for wavelength {0}.",
                        wavelength),
                    "wavelength");
            }

            return null;
        }

        public Pulsor FindPulsor(byte position)
        {
            return FindPulsor(position, true);
        }

        /// <summary>
        /// Matches by the pulsor's Position alone, whether or not it has a laser; the first match
        /// in list order wins.
        /// </summary>
        public Pulsor FindPulsor(byte position, bool throwIfNotFound)
        {
            foreach (Pulsor pulsor in this.txSection.PulsorList)
            {
                if (position == pulsor.Position)
                {
                    return pulsor;
                }
            }

            if (throwIfNotFound)
            {
                throw new ArgumentException(
                    String.Format(
                        CultureInfo.CurrentCulture,
                        "Unable to find the pulsor for position {0}.",
                        position),
                    "position");
            }

            return null;
        }

        public RxGainMode FindRxGainMode([Unit(Unit.nm)] double wavelength, [Unit(Unit.ns)] double pulseWidth, GainMode gainMode)
        {
            // Default overload: any missing link in the chain throws.
            return FindRxGainMode(wavelength, pulseWidth, gainMode, true);
        }

        /// <summary>
        /// Resolves the gain mode in three steps: pulsor by wavelength, pulse by width on that
        /// pulsor's laser, then gain mode in that pulse's list. With throwIfNotFound false, a miss
        /// at any step leaves the result null.
        /// </summary>
        public RxGainMode FindRxGainMode([Unit(Unit.nm)] double wavelength, [Unit(Unit.ns)] double pulseWidth, GainMode gainMode, bool throwIfNotFound)
        {
            RxGainMode rxGainMode = null;

            Pulsor pulsor = FindPulsor(wavelength, throwIfNotFound);
            if (pulsor != null)
            {
                // Laser is not null here because the wavelength overload of FindPulsor only
                // returns pulsors that have a laser.
                Pulse pulse = pulsor.Laser.Pulses.FindPulse(pulseWidth, throwIfNotFound);
                if (pulse != null)
                {
                    rxGainMode = pulse.RxGainModeList.FindRxGainMode(gainMode, throwIfNotFound);
                }
            }

            // This final check also covers any inner lookup that returned null instead of
            // throwing, so with throwIfNotFound true the method never returns null.
            if (rxGainMode == null)
            {
                if (throwIfNotFound)
                {
                    throw new ArgumentException(
                        String.Format(
                            CultureInfo.CurrentCulture,
                            "Unable to find the RX gain mode for " +
                            "wavelength:{0}, pulseWidth:{1}, gainMode:{2}.",
                            wavelength,
                            pulseWidth,
                            gainMode));
                }
            }

            return rxGainMode;
        }

        /// <summary>
        /// Port selection: if optical2 exists and its OutputPort equals the request it is returned,
        /// otherwise the first block is. For example, with optical2 on port 1, port 1 gives
        /// optical2 while port 0 or 5 gives the first block.
        /// </summary>
        public Optical FindOptical(byte outputPort)
        {
            if ((this.optical2 != null) && (outputPort == this.optical2.OutputPort))
            {
                return this.optical2;
            }
            else
            {
                return this.optical;
            }
        }

        [return: Unit(Unit.km)]
        public double GetTypicalBandwidth([Unit(Unit.nm)] double wavelength, [Unit(Unit.ns)] double pulseWidth, GainMode gainMode)
        {
            // Uses the throwing overload, so rxGainMode is never null on the next line.
            RxGainMode rxGainMode = FindRxGainMode(wavelength, pulseWidth, gainMode);
            return GetTypicalBandwidth(wavelength, pulseWidth, rxGainMode.TzCode, rxGainMode.VampCode);
        }

        [return: Unit(Unit.km)]
        public double GetTypicalBandwidth([Unit(Unit.nm)] double wavelength, [Unit(Unit.ns)] double pulseWidth, byte tzCode, byte vampCode)
        {
            // The result is the smallest typical bandwidth among the selected TZ stage, the
            // selected VAMP stage and the inverting VAMP. For example, 20, 15 and 30 give 15. The
            // wavelength and pulse-width arguments are not used in the calculation.
            Tz tz = this.RxSection.TzList.FindTz(tzCode);
            double bandwidth = tz.TypicalBandwidth;

            Vamp vamp = this.RxSection.VampList.FindVamp(vampCode);
            if (vamp.TypicalBandwidth < bandwidth)
            {
                bandwidth = vamp.TypicalBandwidth;
            }

            // The inverting VAMP is always part of the chain, whatever codes were passed in.
            if (this.RxSection.VampInv.TypicalBandwidth < bandwidth)
            {
                bandwidth = this.RxSection.VampInv.TypicalBandwidth;
            }

            return bandwidth;
        }

        public PhysicalEvent GetFirstInternalEvent(double wavelength, Kernos.Optical.FiberCode fiberCode)
        {
            // Builds an event from the laser's output port: the pulsor is found by the throwing
            // overload, so an unknown wavelength or fiber code throws instead of returning an
            // event.
            PhysicalEvent evt = new PhysicalEvent();

            Pulsor pulsor = FindPulsor(wavelength, fiberCode);
            Optical optical = FindOptical(pulsor.Laser.OutputPort);

            // The event is placed the optical block's internal minimum fiber length before
            // position zero, so its position is negative or zero.
            evt.Position = -optical.InternalFiberMinimumLength;
            evt.Loss = 0;
            // Loss and reflectance are fixed values rather than measured ones.
            evt.Reflectance = -50;

            return evt;
        }

        #endregion

        #region Binary Serialization

        /// <summary>
        /// Unlike the public constructor, this one does not create the section objects; they are
        /// assigned by the ReadVersionN methods.
        /// </summary>
        internal Calibration(EepromBinaryReader reader)
            : base(reader)
        {
        }

        /// <summary>
        /// Defines the binary serialization version used for this object.
        /// </summary>
        protected internal override byte BinaryFormatVersion
        {
            get
            {
                // The newest binary layout this class knows; Read and Write accept versions 1
                // through this value.
                return 8;
            }
        }

        /// <summary>
        /// Reads this instance's data from the given binary reader.
        /// </summary>
        internal override void Read(EepromBinaryReader reader, byte version)
        {
            // Chooses the reader whose field order matches the stored layout version. Any value
            // outside 1 to 8 throws, with the flag false here and true in Write.
            switch (version)
            {
                case 1:
                    ReadVersion1(reader);
                    break;

                case 2:
                    ReadVersion2(reader);
                    break;

                case 3:
                    ReadVersion3(reader);
                    break;

                case 4:
                    ReadVersion4(reader);
                    break;

                case 5:
                    ReadVersion5(reader);
                    break;

                case 6:
                    ReadVersion6(reader);
                    break;

                case 7:
                    ReadVersion7(reader);
                    break;

                case 8:
                    ReadVersion8(reader);
                    break;

                default:
                    throw new UnknownEepromVersionException(
                        false,
                        GetType().FullName,
                        version);
            }

            // Hack for Release 1.
            if ((this.optical2 != null) && (this.optical.OutputPort == 0)
                && (this.optical.OutputPort == this.optical2.OutputPort))
            {
                // Reached only when a second block exists and both blocks claim port 0. The second
                // block is moved to port 1 so FindOptical can tell the two apart.
                this.optical2.OutputPort = 1;
                // APDs still on port 0 whose fiber code equals the second block's fiber code
                // follow it to the new port; the others stay on port 0.
                foreach (Apd apd in this.rxSection.ApdList)
                {
                    if ((apd.OutputPort == 0) && (this.optical2.FiberCode == apd.FiberCode))
                    {
                        apd.OutputPort = this.optical2.OutputPort;
                    }
                }
                // Lasers are moved by the same rule, so FindOptical on a laser's port picks the
                // block with the matching fiber code.
                foreach (Pulsor pulsor in this.txSection.PulsorList)
                {
                    if ((pulsor.Laser != null) && (pulsor.Laser.OutputPort == 0)
                        && (this.optical2.FiberCode == pulsor.Laser.FiberCode))
                    {
                        pulsor.Laser.OutputPort = this.optical2.OutputPort;
                    }
                }
            }
        }

        /// <summary>
        /// Writes this instance's data to the given binary writer.
        /// </summary>
        internal override void Write(EepromBinaryWriter writer, byte version)
        {
            // Chooses the writer for the requested layout; each case must stay the mirror of the
            // reader for the same version.
            switch (version)
            {
                case 1:
                // A request for version 1 writes the version-2 layout, including the ADC patch
                // flag.
                case 2:
                    WriteVersion2(writer);
                    break;

                case 3:
                    WriteVersion3(writer);
                    break;

                case 4:
                    WriteVersion4(writer);
                    break;

                case 5:
                    WriteVersion5(writer);
                    break;

                case 6:
                    WriteVersion6(writer);
                    break;

                case 7:
                    WriteVersion7(writer);
                    break;

                case 8:
                    WriteVersion8(writer);
                    break;

                default:
                    throw new UnknownEepromVersionException(
                        true,
                        GetType().FullName,
                        version);
            }
        }

        /// <summary>
        /// Layout 1 holds fixed-width character fields, then dates, box type, development phase,
        /// and five sections in a fixed order. Each section's constructor consumes its own bytes,
        /// so the order here must match the writer.
        /// </summary>
        private void ReadVersion1(EepromBinaryReader reader)
        {
            char[] modelNameChars = reader.ReadChars(50);
            // Fixed slots are padded with NUL characters, and Trim removes them from both ends;
            // for example a 50-character slot holding "ABC" and 47 NULs reads back as "ABC".
            this.modelName = new string(modelNameChars).Trim(('\0'));

            this.supportedFiberCodes = "B"; // All instruments with version 1

            char[] originalPcbVersionChars = reader.ReadChars(4);
            this.originalPcbVersion = new string(originalPcbVersionChars).Trim(('\0'));

            char[] updatedPcbVersionChars = reader.ReadChars(4);
            this.updatedPcbVersion = new string(updatedPcbVersionChars).Trim(('\0'));

            char[] pcbSerialNumberChars = reader.ReadChars(15);
            this.pcbSerialNumber = new string(pcbSerialNumberChars).Trim(('\0'));

            char[] productSerialNumberChars = reader.ReadChars(10);
            this.productSerialNumber = new string(productSerialNumberChars).Trim(('\0'));

            char[] originalProductVersionChars = reader.ReadChars(4);
            this.originalProductVersion = new string(originalProductVersionChars).Trim(('\0'));

            char[] updatedProductVersionChars = reader.ReadChars(4);
            this.updatedProductVersion = new string(updatedProductVersionChars).Trim(('\0'));

            // A date takes four values: a 16-bit year, then one byte each for month and day.
            ushort productionDateYear = reader.ReadUInt16();
            byte productionDateMonth = reader.ReadByte();
            byte productionDateDay = reader.ReadByte();

            // DateTime throws ArgumentOutOfRangeException for an impossible date, such as month or
            // day 0, so a blank date slot stops the read here.
            this.productionDate = new DateTime(
                (int)productionDateYear,
                (int)productionDateMonth,
                (int)productionDateDay,
                0,
                0,
                0,
                DateTimeKind.Utc);

            ushort lastCalibrationDateYear = reader.ReadUInt16();
            byte lastCalibrationDateMonth = reader.ReadByte();
            byte lastCalibrationDateDay = reader.ReadByte();

            this.lastCalibrationDate = new DateTime(
                (int)lastCalibrationDateYear,
                (int)lastCalibrationDateMonth,
                (int)lastCalibrationDateDay,
                0,
                0,
                0,
                DateTimeKind.Utc);

            // Box type and development phase are single raw bytes cast to their enums without a
            // range check.
            this.boxType = (BoxType)reader.ReadByte();

            this.developmentPhase = (DevelopmentPhase)reader.ReadByte();

            // Section order is fixed: numeric, receive, transmit, optical, then supply current.
            this.numeric = new Numeric(reader);
            this.rxSection = new RxSection(reader);
            this.txSection = new TxSection(reader);
            this.optical = new Optical(reader);
            this.powerEnableSupplyCurrent = new SupplyCurrent(reader);
        }

        /// <summary>
        /// Layout 2 is layout 1 plus a presence flag and an optional ADC patch at the end.
        /// </summary>
        private void ReadVersion2(EepromBinaryReader reader)
        {
            ReadVersion1(reader);

            // False leaves adcPatch as it was, which is null on a fresh instance.
            bool hasAdcPatch = reader.ReadBoolean();
            if (hasAdcPatch)
            {
                this.adcPatch = new AdcPatch(reader);
            }
        }

        /// <summary>
        /// Writes the layout that ReadVersion2 reads; it is also used when version 1 is requested.
        /// </summary>
        private void WriteVersion2(EepromBinaryWriter writer)
        {
            // Each string is copied into a zero-filled array of the slot's width: shorter values
            // are padded with NULs and longer ones cut. For example, a 60-character model name
            // keeps only its first 50 characters.
            char[] modelName = new char[50];
            this.modelName.CopyTo(0, modelName, 0, Math.Min(modelName.Length, this.modelName.Length));
            writer.Write(modelName);

            char[] originalPcbVersion = new char[4];
            this.originalPcbVersion.CopyTo(
                0,
                originalPcbVersion,
                0,
                Math.Min(originalPcbVersion.Length, this.originalPcbVersion.Length));
            writer.Write(originalPcbVersion);

            char[] updatedPcbVersion = new char[4];
            this.updatedPcbVersion.CopyTo(
                0,
                updatedPcbVersion,
                0,
                Math.Min(updatedPcbVersion.Length, this.updatedPcbVersion.Length));
            writer.Write(updatedPcbVersion);

            char[] pcbSerialNumber = new char[15];
            this.pcbSerialNumber.CopyTo(
                0,
                pcbSerialNumber,
                0,
                Math.Min(pcbSerialNumber.Length, this.pcbSerialNumber.Length));
            writer.Write(pcbSerialNumber);

            char[] productSerialNumber = new char[10];
            this.productSerialNumber.CopyTo(
                0,
                productSerialNumber,
                0,
                Math.Min(productSerialNumber.Length, this.productSerialNumber.Length));
            writer.Write(productSerialNumber);

            char[] originalProductVersion = new char[4];
            this.originalProductVersion.CopyTo(
                0,
                originalProductVersion,
                0,
                Math.Min(originalProductVersion.Length, this.originalProductVersion.Length));
            writer.Write(originalProductVersion);

            char[] updatedProductVersion = new char[4];
            this.updatedProductVersion.CopyTo(
                0,
                updatedProductVersion,
                0,
                Math.Min(updatedProductVersion.Length, this.updatedProductVersion.Length));
            writer.Write(updatedProductVersion);

            // Only year, month and day are written; the time of day is dropped.
            writer.Write((ushort)this.productionDate.Year);
            writer.Write((byte)this.productionDate.Month);
            writer.Write((byte)this.productionDate.Day);

            writer.Write((ushort)this.lastCalibrationDate.Year);
            writer.Write((byte)this.lastCalibrationDate.Month);
            writer.Write((byte)this.lastCalibrationDate.Day);

            writer.Write((byte)this.boxType);

            writer.Write((byte)this.developmentPhase);

            // All five sections are written without null checks, so each must exist; the
            // required-section setters enforce that.
            this.numeric.Write(writer);
            this.rxSection.Write(writer);
            this.txSection.Write(writer);
            this.optical.Write(writer);
            this.powerEnableSupplyCurrent.Write(writer);

            // The presence flag comes first so the reader knows whether patch bytes follow.
            writer.Write(this.adcPatch != null);
            if (this.adcPatch != null)
            {
                this.adcPatch.Write(writer);
            }
        }

        /// <summary>
        /// Layout 3 differs from layout 2 in two places: a 10-character fiber-code slot follows the
        /// model name, and an optional second optical block sits between the first optical block
        /// and the supply current.
        /// </summary>
        private void ReadVersion3(EepromBinaryReader reader)
        {
            char[] modelNameChars = reader.ReadChars(50);
            this.modelName = new string(modelNameChars).Trim(('\0'));

            // Fiber codes are now stored instead of assigned a fixed value.
            char[] supportedFiberCodes = reader.ReadChars(10);
            this.supportedFiberCodes = new string(supportedFiberCodes).Trim(('\0'));

            char[] originalPcbVersionChars = reader.ReadChars(4);
            this.originalPcbVersion = new string(originalPcbVersionChars).Trim(('\0'));

            char[] updatedPcbVersionChars = reader.ReadChars(4);
            this.updatedPcbVersion = new string(updatedPcbVersionChars).Trim(('\0'));

            char[] pcbSerialNumberChars = reader.ReadChars(15);
            this.pcbSerialNumber = new string(pcbSerialNumberChars).Trim(('\0'));

            char[] productSerialNumberChars = reader.ReadChars(10);
            this.productSerialNumber = new string(productSerialNumberChars).Trim(('\0'));

            char[] originalProductVersionChars = reader.ReadChars(4);
            this.originalProductVersion = new string(originalProductVersionChars).Trim(('\0'));

            char[] updatedProductVersionChars = reader.ReadChars(4);
            this.updatedProductVersion = new string(updatedProductVersionChars).Trim(('\0'));

            ushort productionDateYear = reader.ReadUInt16();
            byte productionDateMonth = reader.ReadByte();
            byte productionDateDay = reader.ReadByte();

            this.productionDate = new DateTime(
                (int)productionDateYear,
                (int)productionDateMonth,
                (int)productionDateDay,
                0,
                0,
                0,
                DateTimeKind.Utc);

            ushort lastCalibrationDateYear = reader.ReadUInt16();
            byte lastCalibrationDateMonth = reader.ReadByte();
            byte lastCalibrationDateDay = reader.ReadByte();

            this.lastCalibrationDate = new DateTime(
                (int)lastCalibrationDateYear,
                (int)lastCalibrationDateMonth,
                (int)lastCalibrationDateDay,
                0,
                0,
                0,
                DateTimeKind.Utc);

            this.boxType = (BoxType)reader.ReadByte();

            this.developmentPhase = (DevelopmentPhase)reader.ReadByte();

            this.numeric = new Numeric(reader);
            this.rxSection = new RxSection(reader);
            this.txSection = new TxSection(reader);
            this.optical = new Optical(reader);

            // This flag comes before the supply current, unlike the ADC patch flag which stays at
            // the end.
            bool hasOptic2 = reader.ReadBoolean();
            if (hasOptic2)
            {
                this.optical2 = new Optical(reader);
            }

            this.powerEnableSupplyCurrent = new SupplyCurrent(reader);

            bool hasAdcPatch = reader.ReadBoolean();
            if (hasAdcPatch)
            {
                this.adcPatch = new AdcPatch(reader);
            }
        }

        /// <summary>
        /// Mirror of ReadVersion3; moving any field breaks reading back data stored in this layout.
        /// </summary>
        private void WriteVersion3(EepromBinaryWriter writer)
        {
            char[] modelName = new char[50];
            this.modelName.CopyTo(0, modelName, 0, Math.Min(modelName.Length, this.modelName.Length));
            writer.Write(modelName);

            // The fiber codes are padded or cut to 10 characters, like the other fixed slots.
            char[] supportedFiberCodes = new char[10];
            this.supportedFiberCodes.CopyTo(
                0,
                supportedFiberCodes,
                0,
                Math.Min(supportedFiberCodes.Length, this.supportedFiberCodes.Length));
            writer.Write(supportedFiberCodes);

            char[] originalPcbVersion = new char[4];
            this.originalPcbVersion.CopyTo(
                0,
                originalPcbVersion,
                0,
                Math.Min(originalPcbVersion.Length, this.originalPcbVersion.Length));
            writer.Write(originalPcbVersion);

            char[] updatedPcbVersion = new char[4];
            this.updatedPcbVersion.CopyTo(
                0,
                updatedPcbVersion,
                0,
                Math.Min(updatedPcbVersion.Length, this.updatedPcbVersion.Length));
            writer.Write(updatedPcbVersion);

            char[] pcbSerialNumber = new char[15];
            this.pcbSerialNumber.CopyTo(
                0,
                pcbSerialNumber,
                0,
                Math.Min(pcbSerialNumber.Length, this.pcbSerialNumber.Length));
            writer.Write(pcbSerialNumber);

            char[] productSerialNumber = new char[10];
            this.productSerialNumber.CopyTo(
                0,
                productSerialNumber,
                0,
                Math.Min(productSerialNumber.Length, this.productSerialNumber.Length));
            writer.Write(productSerialNumber);

            char[] originalProductVersion = new char[4];
            this.originalProductVersion.CopyTo(
                0,
                originalProductVersion,
                0,
                Math.Min(originalProductVersion.Length, this.originalProductVersion.Length));
            writer.Write(originalProductVersion);

            char[] updatedProductVersion = new char[4];
            this.updatedProductVersion.CopyTo(
                0,
                updatedProductVersion,
                0,
                Math.Min(updatedProductVersion.Length, this.updatedProductVersion.Length));
            writer.Write(updatedProductVersion);

            writer.Write((ushort)this.productionDate.Year);
            writer.Write((byte)this.productionDate.Month);
            writer.Write((byte)this.productionDate.Day);

            writer.Write((ushort)this.lastCalibrationDate.Year);
            writer.Write((byte)this.lastCalibrationDate.Month);
            writer.Write((byte)this.lastCalibrationDate.Day);

            writer.Write((byte)this.boxType);

            writer.Write((byte)this.developmentPhase);

            this.numeric.Write(writer);
            this.rxSection.Write(writer);
            this.txSection.Write(writer);
            this.optical.Write(writer);

            // A false flag tells the reader that no second optical block follows.
            writer.Write(this.optical2 != null);
            if (this.optical2 != null)
            {
                this.optical2.Write(writer);
            }

            this.powerEnableSupplyCurrent.Write(writer);

            writer.Write(this.adcPatch != null);
            if (this.adcPatch != null)
            {
                this.adcPatch.Write(writer);
            }
        }

        /// <summary>
        /// Layout 4 replaces the fixed character slots with length-prefixed strings, so values are
        /// no longer cut or NUL-padded, then appends the TX PCB serial number and the non-standard
        /// product number.
        /// </summary>
        private void ReadVersion4(EepromBinaryReader reader)
        {
            // The strings come in a different order from ProductSerialNumber's place in the
            // properties; this order must match WriteVersion4.
            this.modelName = reader.ReadString();
            this.supportedFiberCodes = reader.ReadString();
            this.originalPcbVersion = reader.ReadString();
            this.updatedPcbVersion = reader.ReadString();
            this.pcbSerialNumber = reader.ReadString();
            this.productSerialNumber = reader.ReadString();
            this.originalProductVersion = reader.ReadString();
            this.updatedProductVersion = reader.ReadString();

            ushort productionDateYear = reader.ReadUInt16();
            byte productionDateMonth = reader.ReadByte();
            byte productionDateDay = reader.ReadByte();

            this.productionDate = new DateTime(
                (int)productionDateYear,
                (int)productionDateMonth,
                (int)productionDateDay,
                0,
                0,
                0,
                DateTimeKind.Utc);

            ushort lastCalibrationDateYear = reader.ReadUInt16();
            byte lastCalibrationDateMonth = reader.ReadByte();
            byte lastCalibrationDateDay = reader.ReadByte();

            this.lastCalibrationDate = new DateTime(
                (int)lastCalibrationDateYear,
                (int)lastCalibrationDateMonth,
                (int)lastCalibrationDateDay,
                0,
                0,
                0,
                DateTimeKind.Utc);

            this.boxType = (BoxType)reader.ReadByte();

            this.developmentPhase = (DevelopmentPhase)reader.ReadByte();

            this.numeric = new Numeric(reader);
            this.rxSection = new RxSection(reader);
            this.txSection = new TxSection(reader);
            this.optical = new Optical(reader);

            bool hasOptic2 = reader.ReadBoolean();
            if (hasOptic2)
            {
                this.optical2 = new Optical(reader);
            }

            this.powerEnableSupplyCurrent = new SupplyCurrent(reader);

            bool hasAdcPatch = reader.ReadBoolean();
            if (hasAdcPatch)
            {
                this.adcPatch = new AdcPatch(reader);
            }

            // These two fields are new in layout 4 and come after the ADC patch.
            this.txPcbSerialNumber = reader.ReadString();

            // Read as an unsigned 16-bit value and widened to int, so the result is always between
            // 0 and 65535.
            this.nonStandardProductNumber = reader.ReadUInt16();
        }

        /// <summary>
        /// Mirror of ReadVersion4; the strings are never null because their setters replace null
        /// with empty.
        /// </summary>
        private void WriteVersion4(EepromBinaryWriter writer)
        {
            writer.Write(this.modelName);
            writer.Write(this.supportedFiberCodes);
            writer.Write(this.originalPcbVersion);
            writer.Write(this.updatedPcbVersion);
            writer.Write(this.pcbSerialNumber);
            writer.Write(this.productSerialNumber);
            writer.Write(this.originalProductVersion);
            writer.Write(this.updatedProductVersion);

            writer.Write((ushort)this.productionDate.Year);
            writer.Write((byte)this.productionDate.Month);
            writer.Write((byte)this.productionDate.Day);

            writer.Write((ushort)this.lastCalibrationDate.Year);
            writer.Write((byte)this.lastCalibrationDate.Month);
            writer.Write((byte)this.lastCalibrationDate.Day);

            writer.Write((byte)this.boxType);

            writer.Write((byte)this.developmentPhase);

            this.numeric.Write(writer);
            this.rxSection.Write(writer);
            this.txSection.Write(writer);
            this.optical.Write(writer);

            writer.Write(this.optical2 != null);
            if (this.optical2 != null)
            {
                this.optical2.Write(writer);
            }

            this.powerEnableSupplyCurrent.Write(writer);

            writer.Write(this.adcPatch != null);
            if (this.adcPatch != null)
            {
                this.adcPatch.Write(writer);
            }

            writer.Write(this.txPcbSerialNumber);

            // The cast keeps only the low 16 bits in an unchecked context: 70000 is written as
            // 4464 and -1 as 65535.
            writer.Write((ushort)this.nonStandardProductNumber);
        }

        /// <summary>
        /// Layout 5 is layout 4 plus one byte for the module family.
        /// </summary>
        private void ReadVersion5(EepromBinaryReader reader)
        {
            ReadVersion4(reader);
            this.otdrFamily = (ModuleFamily)reader.ReadByte();
        }

        /// <summary>
        /// Mirror of ReadVersion5; the family enum is narrowed to one byte.
        /// </summary>
        private void WriteVersion5(EepromBinaryWriter writer)
        {
            WriteVersion4(writer);
            writer.Write((byte)this.otdrFamily);
        }

        /// <summary>
        /// Layout 6 appends one packed byte: the low 7 bits hold the channel-1 detector code and
        /// the top bit holds the output port. For example, 0x83 gives detector code 3 on port 1.
        /// </summary>
        private void ReadVersion6(EepromBinaryReader reader)
        {
            ReadVersion5(reader);
            byte pmCh1 = reader.ReadByte();
            this.powerMeterCh1DetectorType = GetDetectorType(pmCh1 & 0x7F);
            // Only bit 7 is tested, so the port can only come back as 0 or 1.
            this.powerMeterCh1OutputPort = (byte)((pmCh1 & 0x80) == 0x80 ? 1 : 0);
        }

        /// <summary>
        /// Mirror of ReadVersion6: the detector code goes in the low bits and bit 7 marks a
        /// non-zero port.
        /// </summary>
        private void WriteVersion6(EepromBinaryWriter writer)
        {
            WriteVersion5(writer);
            byte val = (byte)GetDetectorType(this.powerMeterCh1DetectorType);

            // Any non-zero port sets the same bit, so port 2 is written as if it were port 1 and
            // reads back as 1.
            if (this.powerMeterCh1OutputPort != 0)
            {
                val |= 0x80;
            }

            writer.Write(val);
        }

        /// <summary>
        /// Layout 7 appends a thermistor presence flag, the thermistor if present, the peripheral
        /// ADC resolution byte and two single-precision coefficients.
        /// </summary>
        private void ReadVersion7(EepromBinaryReader reader)
        {
            ReadVersion6(reader);
            // The ADC fields after the thermistor are read whether or not it exists, matching
            // WriteVersion7.
            bool thermistorExists = reader.ReadBoolean();
            if (thermistorExists)
            {
                this.thermistor = (new Thermistor(reader));
            }

            this.peripheralAdcResolution = reader.ReadByte();
            // Both coefficients are stored as 32-bit floats; the reader's extra argument differs
            // between the two values.
            this.peripheralAdcC0 = reader.ReadSingle(1e-6);
            this.peripheralAdcC1 = reader.ReadSingle(PulseEpsilon);
        }

        /// <summary>
        /// Mirror of ReadVersion7.
        /// </summary>
        private void WriteVersion7(EepromBinaryWriter writer)
        {
            WriteVersion6(writer);
            writer.Write(this.thermistor != null);
            if (this.thermistor != null)
            {
                this.thermistor.Write(writer);
            }

            writer.Write(this.peripheralAdcResolution);
            // Narrowing to float loses precision beyond about seven significant digits.
            writer.Write((float)this.peripheralAdcC0);
            writer.Write((float)this.peripheralAdcC1);
        }

        /// <summary>
        /// Layout 8 appends the OLM flag and full channel-1 and channel-2 detector settings. The
        /// channel-1 values read here replace the packed ones set by ReadVersion6, so a port other
        /// than 0 or 1 survives in this layout.
        /// </summary>
        private void ReadVersion8(EepromBinaryReader reader) {
            ReadVersion7(reader);
            this.olmReady = reader.ReadBoolean();
            // Detector types are stored as 32-bit integers and converted back by GetDetectorType.
            this.powerMeterCh1DetectorType = GetDetectorType(reader.ReadInt32());
            this.powerMeterCh1OutputPort = reader.ReadByte();
            this.powerMeterCh2DetectorType = GetDetectorType(reader.ReadInt32());
            this.powerMeterCh2OutputPort = reader.ReadByte();
        }

        /// <summary>
        /// Channel 1 ends up written twice: packed by WriteVersion6 and in full here. Both must
        /// stay, because the reader consumes both in the same order.
        /// </summary>
        private void WriteVersion8(EepromBinaryWriter writer) {
            WriteVersion7(writer);
            writer.Write(this.olmReady);
            writer.Write(GetDetectorType(this.powerMeterCh1DetectorType));
            writer.Write(this.powerMeterCh1OutputPort);
            writer.Write(GetDetectorType(this.powerMeterCh2DetectorType));
            writer.Write(this.powerMeterCh2OutputPort);
        }
        #endregion

        #region Deprecated

        /// <summary>
        /// Used for deserialization.
        /// </summary>
        protected Calibration(SerializationInfo info, StreamingContext context) :
            this(new Ralsanex.Kernos.SerializationInfoWrapper(info), context)
        {
        }

        /// <summary>
        /// Used for serialization.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Wraps the standard SerializationInfo and delegates, so both serialization paths
            // write the same keys.
            GetObjectData(new Kernos.SerializationInfoWrapper(info), context);
        }

        #endregion
    }
}
