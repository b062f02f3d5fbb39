/*
 * Holds the receiver settings for one gain mode and moves them between memory and two stored
 * forms: .NET serialization by named entries, and a compact versioned EEPROM binary layout. In the
 * binary layout each version N first reads or writes the version N-1 layout and then appends its
 * own fields, so versions 1 to 4 share a common prefix and differ only in trailing fields. Read
 * and Write dispatch on a version byte, and BinaryFormatVersion reports 4 as the newest. The two
 * framework ISerializable members wrap the SerializationInfo and forward to the ISerializationInfo
 * overloads, so both serialization paths use the same entry names.
 */
using System;
using System.Security.Permissions;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.Instrument.Eeprom
{
    #region Rx Gain Mode

    [Serializable]
    [EepromGuid("{753B1DF0-23FA-43B7-9472-179720C8F5EF}")]
    [EepromField("nep1Average", AlternativeName = "NEP1avgdBm")]
    [EepromField("saturationLevel", AlternativeName = "SaturationLeveldBm")]
    [EepromField("highResolutionFiltersMultiplicationFactor", AlternativeName = "HiResFiltersMultiplicationFactor")]
    public class RxGainMode : EepromBase, System.Runtime.Serialization.ISerializable
    {
        #region Members

        // version 1
        private GainMode gainMode;
        /// <summary>
        /// tzCode and vampCode are stored as single raw bytes in every binary version, while the
        /// double fields are narrowed to float when written.
        /// </summary>
        private byte tzCode;
        private byte vampCode;
        private double apdGain;
        private double highBandwidthFilter;
        private double lowBandwidthFilter;
        private CalibrationStatus fresnelCalibrationStatus;
        private double fresnelCorrection;

        // version 2
        private double laserPowerRatio = 1.0;

        // version 3
        private double saturationLevel;
        /// <summary>
        /// Comes after saturationLevel in the version 3 layout; loading version 1 or 2 binary data
        /// leaves both of these at 0.
        /// </summary>
        private double nep1Average;
        
        // version 4
        private double highResolutionFiltersMultiplicationFactor;

        #endregion

        #region Constructors

        /// <summary>
        /// Initialize a new instance of the <see cref="RxGainMode"/> class.
        /// </summary>
        public RxGainMode()
            : base()
        {
        }

        #endregion

        #region Serialization

        /// <summary>
        /// Restores fields by entry name after the base class restores its own. All reads share one
        /// try block, so a SerializationException from any entry stops reading there: earlier
        /// fields keep what was read, and that field and all after it keep their initial values
        /// (laserPowerRatio 1.0, the rest 0 or default).
        /// </summary>
        [CLSCompliant(false)]
        protected RxGainMode(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            if (info == null) throw new ArgumentNullException("info");

            try
            {
                // Enums travel as Int32 entries, matching the casts in GetObjectData.
                gainMode = (GainMode)info.GetInt32("gainMode");
                tzCode = info.GetByte("tzCode");
                vampCode = info.GetByte("vampCode");
                apdGain = info.GetDouble("apdGain");
                highBandwidthFilter = info.GetDouble("highBandwidthFilter");
                lowBandwidthFilter = info.GetDouble("lowBandwidthFilter");
                fresnelCalibrationStatus = (CalibrationStatus)info.GetInt32("fresnelCalibrationStatus");
                fresnelCorrection = info.GetDouble("fresnelCorrection");
                laserPowerRatio = info.GetDouble("laserPowerRatio");
                saturationLevel = info.GetDouble("saturationLevel");
                nep1Average = info.GetDouble("nep1Average");
                highResolutionFiltersMultiplicationFactor = info.GetDouble("highResolutionFiltersMultiplicationFactor");
            }
            catch (System.Runtime.Serialization.SerializationException)
            {
                // ignore
            }
        }

        /// <summary>
        /// Writes the base entries first, then one entry per field. The names must match those read
        /// by the serialization constructor, or that constructor stops at the first mismatch.
        /// </summary>
        [CLSCompliant(false)]
        public override void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("gainMode", (int)gainMode);
            info.AddValue("tzCode", tzCode);
            info.AddValue("vampCode", vampCode);
            info.AddValue("apdGain", apdGain);
            info.AddValue("highBandwidthFilter", highBandwidthFilter);
            info.AddValue("lowBandwidthFilter", lowBandwidthFilter);
            info.AddValue("fresnelCalibrationStatus", (int)fresnelCalibrationStatus);
            info.AddValue("fresnelCorrection", fresnelCorrection);
            info.AddValue("laserPowerRatio", laserPowerRatio);
            info.AddValue("saturationLevel", saturationLevel);
            info.AddValue("nep1Average", nep1Average);
            info.AddValue("highResolutionFiltersMultiplicationFactor", highResolutionFiltersMultiplicationFactor);
        }

        #endregion

        #region Properties

        public GainMode GainMode
        {
            get { return this.gainMode; }
            set { this.gainMode = value; }
        }

        public byte TzCode
        {
            get { return this.tzCode; }
            set { this.tzCode = value; }
        }

        public byte VampCode
        {
            get { return this.vampCode; }
            set { this.vampCode = value; }
        }

        public double ApdGain
        {
            get { return this.apdGain; }
            set { this.apdGain = value; }
        }

        [Unit(Unit.Hz)]
        public double HighBandwidthFilter
        {
            get { return this.highBandwidthFilter; }
            set { this.highBandwidthFilter = value; }
        }

        [Unit(Unit.Hz)]
        public double LowBandwidthFilter
        {
            get { return this.lowBandwidthFilter; }
            set { this.lowBandwidthFilter = value; }
        }

        public CalibrationStatus FresnelCalibrationStatus
        {
            get { return this.fresnelCalibrationStatus; }
            set { this.fresnelCalibrationStatus = value; }
        }

        [Unit(Unit.dB)]
        public double FresnelCorrection
        {
            get { return this.fresnelCorrection; }
            set { this.fresnelCorrection = value; }
        }

        /// <summary>
        /// This is the laser power ratio used on an instrument 
        /// relative to the reference data file.
        /// </summary>
        public double LaserPowerRatio
        {
            get { return this.laserPowerRatio; }
            set { this.laserPowerRatio = value; }
        }

        /// <summary>
        /// Only valid in 1550 nm gain mode.
        /// </summary>
        [Unit(Unit.dBm)]
        public double SaturationLevel
        {
            get { return this.saturationLevel; }
            set { this.saturationLevel = value; }
        }

        /// <summary>
        /// Only valid in 1550 nm gain mode.
        /// </summary>
        [Unit(Unit.dBm)]
        public double Nep1Average
        {
            get { return this.nep1Average; }
            set { this.nep1Average = value; }
        }

        /// <summary>
        /// Gets or sets the multiplication factor for HiRes filters
        /// </summary>
        public double HighResolutionFiltersMultiplicationFactor
        {
            get { return this.highResolutionFiltersMultiplicationFactor; }
            set { this.highResolutionFiltersMultiplicationFactor = value; }
        }
        #endregion

        #region Eeprom binary IO

        internal RxGainMode(EepromBinaryReader reader)
            : base(reader)
        {
        }

        /// <summary>
        /// The newest layout that Read and Write handle; they accept versions 1 through 4.
        /// </summary>
        protected internal override byte BinaryFormatVersion
        {
            get { return 4; }
        }

        /// <summary>
        /// Dispatches to the reader for the stored version. Any other value, including 0 or 5,
        /// throws UnknownEepromVersionException with false as its first argument, where Write
        /// passes true.
        /// </summary>
        internal override void Read(EepromBinaryReader reader, byte version)
        {
            switch (version)
            {
                case 1: this.ReadVersion1(reader); break;
                case 2: this.ReadVersion2(reader); break;
                case 3: this.ReadVersion3(reader); break;
                case 4: this.ReadVersion4(reader); break;
                default: throw new UnknownEepromVersionException(false, this.GetType().FullName, version);
            }
        }

        /// <summary>
        /// Mirrors Read, so data written as version N can be read back with the same N.
        /// </summary>
        internal override void Write(EepromBinaryWriter writer, byte version)
        {
            switch (version)
            {
                case 1: this.WriteVersion1(writer); break;
                case 2: this.WriteVersion2(writer); break;
                case 3: this.WriteVersion3(writer); break;
                case 4: this.WriteVersion4(writer); break;
                default: throw new UnknownEepromVersionException(true, this.GetType().FullName, version);
            }
        }

        /// <summary>
        /// Reads only the version 1 fields. On a new instance laserPowerRatio keeps its 1.0
        /// initializer, and the later fields stay 0, unless a later ReadVersionN goes on to fill
        /// them.
        /// </summary>
        void ReadVersion1(EepromBinaryReader reader)
        {
            this.gainMode = (GainMode)reader.ReadByte();
            this.tzCode = reader.ReadByte();
            this.vampCode = reader.ReadByte();
            // Floating values are read as single precision, and each ReadSingle call gets its own
            // second argument (ApdGainEpsilon, 100.0 or 1e-6). Any change here must stay paired
            // with the float cast in WriteVersion1.
            this.apdGain = reader.ReadSingle(EepromBase.ApdGainEpsilon);
            this.highBandwidthFilter = reader.ReadSingle(100.0);
            this.lowBandwidthFilter = reader.ReadSingle(100.0);
            this.fresnelCalibrationStatus = (CalibrationStatus)reader.ReadByte();
            this.fresnelCorrection = reader.ReadSingle(EepromBase.ApdGainEpsilon);
        }

        /// <summary>
        /// The order and widths must mirror ReadVersion1 exactly: three bytes, three floats, a
        /// byte, a float. Each double is cast to float, so digits beyond single precision are lost
        /// on a round trip.
        /// </summary>
        void WriteVersion1(EepromBinaryWriter writer)
        {
            writer.Write((byte)this.gainMode);
            writer.Write(this.tzCode);
            writer.Write(this.vampCode);
            writer.Write((float)this.apdGain);
            writer.Write((float)this.highBandwidthFilter);
            writer.Write((float)this.lowBandwidthFilter);
            writer.Write((byte)this.fresnelCalibrationStatus);
            writer.Write((float)this.fresnelCorrection);
        }

        /// <summary>
        /// Version 2 is the version 1 layout followed by laserPowerRatio.
        /// </summary>
        void ReadVersion2(EepromBinaryReader reader)
        {
            this.ReadVersion1(reader);
            this.laserPowerRatio = reader.ReadSingle(EepromBase.ApdGainEpsilon);
        }

        void WriteVersion2(EepromBinaryWriter writer)
        {
            this.WriteVersion1(writer);
            writer.Write((float)this.laserPowerRatio);
        }

        /// <summary>
        /// Version 3 appends saturationLevel and then nep1Average to the version 2 layout; swapping
        /// these two lines would swap the values on load.
        /// </summary>
        void ReadVersion3(EepromBinaryReader reader)
        {
            this.ReadVersion2(reader);
            this.saturationLevel = reader.ReadSingle(1e-6);
            this.nep1Average = reader.ReadSingle(1e-6);
        }

        void WriteVersion3(EepromBinaryWriter writer)
        {
            this.WriteVersion2(writer);
            writer.Write((float)this.saturationLevel);
            writer.Write((float)this.nep1Average);
        }

        /// <summary>
        /// Version 4 appends highResolutionFiltersMultiplicationFactor to the version 3 layout.
        /// </summary>
        void ReadVersion4(EepromBinaryReader reader)
        {
            this.ReadVersion3(reader);
            this.highResolutionFiltersMultiplicationFactor = reader.ReadSingle(EepromBase.ApdGainEpsilon);
        }

        /// <summary>
        /// Must append in the same order that ReadVersion4 reads.
        /// </summary>
        void WriteVersion4(EepromBinaryWriter writer)
        {
            this.WriteVersion3(writer);
            writer.Write((float)this.highResolutionFiltersMultiplicationFactor);
        }

        #endregion

        #region ISerializable Members

        /// <summary>
        /// Framework deserialization entry point. It wraps the SerializationInfo so that the
        /// ISerializationInfo constructor does all of the work.
        /// </summary>
        protected RxGainMode(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : this((ISerializationInfo)new Ralsanex.Kernos.SerializationInfoWrapper(info), context)
        {
        }

        /// <summary>
        /// Wraps the framework SerializationInfo and forwards to the ISerializationInfo overload,
        /// so both paths write the same entries.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            this.GetObjectData((ISerializationInfo)new Ralsanex.Kernos.SerializationInfoWrapper(info), context);
        }

        #endregion
    }
    #endregion
}
