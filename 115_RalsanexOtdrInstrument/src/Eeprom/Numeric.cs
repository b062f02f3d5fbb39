/*
 * Holds the calibration and timing parameters of a signal-processing module and moves them between
 * three forms: a versioned EEPROM binary layout, .NET ISerializable streams, and XML through
 * string proxy properties. Binary reads and writes dispatch on a format number from 1 to 6. From
 * format 3 up, each reader or writer runs the previous format's routine and then appends its own
 * fields; format 2 is written out in full because it inserts fields in the middle of format 1's
 * order. The ISerializable constructor and GetObjectData use the same key names, and field
 * initializers supply defaults for values a source does not provide. CloneReferenceMembers gives a
 * copy its own SupplyCurrent and Version instances.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Ralsanex.Kernos;

namespace Ralsanex.Otdr.Instrument.Eeprom
{
    /// <summary>
    ///  Represents the EEPROM data associated with the module signal processing numeric module.
    /// </summary>
    [EepromFieldAttribute("fpgaVersionAtCalibration", AlternativeName = "FPGAVersionAtCalibration")]
    [EepromGuidAttribute("{638B8AD0-FBE9-4D05-83A7-ABBA33B27E51}"), Serializable]
    public class Numeric : EepromBase, ISerializable
    {
        /// <summary>
        /// Kept non-null by the parameterless constructor and the property setter; WriteVersion1
        /// and WriteVersion2 call through it with no null check.
        /// </summary>
        private SupplyCurrent supplyCurrent;
        /// <summary>
        /// Stored as one byte in every binary format, so only values 0 to 255 survive a binary
        /// round trip.
        /// </summary>
        private int memoryWidth;
        private int baseSumBits;
        private double maxResolution;
        private double pwcPeriod;
        private double pwfC0;
        private double pwfC1;
        private int phasesDcmResolution;
        private int frameOverhead;
        private int acquisitionOverhead;
        /// <summary>
        /// Absent from binary format 1, whose reader sets this field and dacAdcDitherAccessTime to
        /// 0.
        /// </summary>
        private double dcmStepMeanSetupTime;
        private double dacAdcDitherAccessTime;
        /// <summary>
        /// Packed into 16 bits, four bits per component, from binary format 3 on; formats 1 and 2
        /// set it to 0.0.0.0.
        /// </summary>
        private Version fpgaVersionAtCalibration;
        /// <summary>
        /// Packed the same way as the FPGA version, from binary format 4 on; earlier formats set it
        /// to 0.0.0.0.
        /// </summary>
        private Version cpldSpiBridgeVersion;
        /// <summary>
        /// Stored as one unsigned byte from binary format 5 on.
        /// </summary>
        private int downclockingRatio;
        /// <summary>
        /// Stored as a signed byte from binary format 5 on, so it ranges from -128 to 127 and may
        /// be negative.
        /// </summary>
        private int dcmSpanCorrectionCount;
        /// <summary>
        /// The default of 17 holds until a binary read or a serialization stream supplies a value;
        /// it is stored as a byte.
        /// </summary>
        private int memoryDepth = 17;
        /// <summary>
        /// Both TEC constants default to 1 and are replaced only by binary format 5 or later or by
        /// a serialization stream; each is stored as an unsigned 16-bit value.
        /// </summary>
        private int tecProportionalConstant = 1;
        private int tecIntegralConstant = 1;
        /// <summary>
        /// Defaults to minus one second; binary readers below format 6 never assign it, so the
        /// default or prior value stays.
        /// </summary>
        private TimeSpan suspendDelay = new TimeSpan(0, 0, -1);

        // Numeric ISerializable constructor
        //
        [CLSCompliant(false)]
        protected Numeric(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The null check sits outside the try block, and the catch below handles only
            // SerializationException, so this error still reaches the caller.
            if (info == null) { throw new ArgumentNullException("info"); }

            // Keys are read in the order GetObjectData writes them. A missing key raises
            // SerializationException, which is swallowed below: every field read before it is set,
            // and every field after it keeps its initializer or default. For example, a stream
            // without the suspend delay leaves it at minus one second.
            try
            {
                // SupplyCurrent is stored as a whole object, so the formatter rebuilds it through
                // its own serialization.
                supplyCurrent                 = (SupplyCurrent) info.GetValue("supplyCurrent", typeof(SupplyCurrent));

                memoryWidth                 = info.GetInt32("memoryWidth");
                memoryDepth                 = info.GetInt32("memoryDepth");

                baseSumBits                 = info.GetInt32("baseSumBits");

                maxResolution               = info.GetDouble("maxResolution");

                pwcPeriod                   = info.GetDouble("pwcPeriod");

                pwfC0                       = info.GetDouble("pwfC0");
                pwfC1                       = info.GetDouble("pwfC1");

                phasesDcmResolution = info.GetInt32("phasesDcmResolution");

                frameOverhead               = info.GetInt32("frameOverhead");

                acquisitionOverhead         = info.GetInt32("acquisitionOverhead");

                dcmStepMeanSetupTime         = info.GetDouble("dcmStepMeanSetupTime");

                dacAdcDitherAccessTime       = info.GetDouble("dacAdcDitherAccessTime");

                fpgaVersionAtCalibration    = (Version)info.GetValue("fpgaVersionAtCalibration", typeof(Version));

                cpldSpiBridgeVersion        = (Version)info.GetValue("cpldSpiBridgeVersion", typeof(Version));

                tecProportionalConstant     = info.GetInt32("tecProportionalConstant");
                tecIntegralConstant         = info.GetInt32("tecIntegralConstant");

                downclockingRatio           = info.GetInt32("downclockingRatio");

                dcmSpanCorrectionCount      = info.GetInt32("dcmSpanCorrectionCount");

                // 5.7.1043.0
                suspendDelay                = (TimeSpan) info.GetValue("suspendDelay", typeof(TimeSpan));
            }
            catch (SerializationException)
            {
                // Do nothing.
            }
        }

        // Numeric ISerializable constructor (framework)
        //
        protected Numeric(SerializationInfo info, StreamingContext context)
            : this(new SerializationInfoWrapper(info), context)
        {
        }

        // Numeric ISerializable.GetObjectData
        //
        [CLSCompliant(false)]
        public override void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            // Base data goes into the same info first, so these key names must not collide with
            // the base class keys and must match the constructor's reads exactly.
            base.GetObjectData(info, context);

            info.AddValue("supplyCurrent",                 this.supplyCurrent);

            info.AddValue("memoryWidth",                 this.memoryWidth);
            info.AddValue("memoryDepth",                 this.memoryDepth);

            info.AddValue("baseSumBits",                 this.baseSumBits);

            info.AddValue("maxResolution",               this.maxResolution);

            info.AddValue("pwcPeriod",                   this.pwcPeriod);

            info.AddValue("pwfC0",                       this.pwfC0);
            info.AddValue("pwfC1",                       this.pwfC1);

            info.AddValue("phasesDcmResolution",         this.phasesDcmResolution);

            info.AddValue("frameOverhead",               this.frameOverhead);

            info.AddValue("acquisitionOverhead",         this.acquisitionOverhead);

            info.AddValue("dcmStepMeanSetupTime",         this.dcmStepMeanSetupTime);

            info.AddValue("dacAdcDitherAccessTime",       this.dacAdcDitherAccessTime);

            info.AddValue("fpgaVersionAtCalibration",    this.fpgaVersionAtCalibration);

            info.AddValue("cpldSpiBridgeVersion",        this.cpldSpiBridgeVersion);

            info.AddValue("tecProportionalConstant",     this.tecProportionalConstant);
            info.AddValue("tecIntegralConstant",         this.tecIntegralConstant);

            info.AddValue("downclockingRatio",           this.downclockingRatio);

            info.AddValue("dcmSpanCorrectionCount",      this.dcmSpanCorrectionCount);

            // 5.7.1043.0
            info.AddValue("suspendDelay",                this.suspendDelay);
        }

        // Numeric ISerializable.GetObjectData (framework)
        //
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The framework entry point wraps the info so both paths share one implementation; the
            // attribute demands serialization-formatter permission from callers.
            GetObjectData(new SerializationInfoWrapper(info), context);
        }

        // Numeric.ctor
        //
        public Numeric()
        {
            // Sets every reference field to a non-null value so Write, CloneReferenceMembers and
            // the XML getters have objects to work on; numeric fields keep 0 or their
            // initializers.
            supplyCurrent = new SupplyCurrent();

            fpgaVersionAtCalibration = new Version(0, 0, 0, 0);

            cpldSpiBridgeVersion = new Version(0, 0, 0, 0);
        }

        // Numeric.ctor (binary reader)
        //
        internal Numeric(EepromBinaryReader reader)
            : base(reader)
        {
        }

        // Numeric.CloneReferenceMembers
        //
        protected override void CloneReferenceMembers()
        {
            // After the base work, each reference field is replaced with its own copy, so changing
            // SupplyCurrent on a copy does not reach the original.
            base.CloneReferenceMembers();

            // Numeric.SupplyCurrent
            //
            ICloneable clone = this.supplyCurrent as ICloneable;

            // SupplyCurrent is copied only when it implements ICloneable; otherwise the copy and
            // the original share one instance.
            if (clone != null)
            {
                this.supplyCurrent = (SupplyCurrent) clone.Clone();
            }


            // Numeric.XxxVersionAtCalibration
            //
            if (this.fpgaVersionAtCalibration != null)
            {
                // Version.Clone returns a new Version with the same four components.
                this.fpgaVersionAtCalibration = (Version) this.fpgaVersionAtCalibration.Clone();
            }

            if (this.cpldSpiBridgeVersion != null)
            {
                this.cpldSpiBridgeVersion = (Version) this.cpldSpiBridgeVersion.Clone();
            }
        }

        // Numeric.SupplyCurrent
        //
        public SupplyCurrent SupplyCurrent
        {
            get { return this.supplyCurrent; }
            set
            {
                // Rejecting null keeps the invariant that the binary writers depend on.
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                this.supplyCurrent = value;
            }
        }

        // Numeric.MemoryWidth
        //
        public int MemoryWidth
        {
            get { return this.memoryWidth; }
            set
            {
                this.memoryWidth = value;
            }
        }

        // Numeric.MemoryDepth
        //
        public int MemoryDepth
        {
            get { return this.memoryDepth; }
            set
            {
                this.memoryDepth = value;
            }
        }

        // Numeric.BaseSumBits
        //
        public int BaseSumBits
        {
            get { return this.baseSumBits; }
            set
            {
                this.baseSumBits = value;
            }
        }

        // Numeric.MaxResolution
        //
        [Unit(Unit.s)]
        public double MaxResolution
        {
            // Stored as a single-precision float in every binary format, so roughly seven
            // significant digits survive a binary round trip.
            get { return this.maxResolution; }
            set
            {
                this.maxResolution = value;
            }
        }

        // Numeric.PwcPeriod
        //
        [Unit(Unit.s)]
        public double PwcPeriod
        {
            // Stored as a float in binary, like the other pulse-width values.
            get { return this.pwcPeriod; }
            set
            {
                this.pwcPeriod = value;
            }
        }

        // Numeric.PwfC0
        //
        [Unit(Unit.s)]
        public double PwfC0
        {
            // PwfC0 is marked in seconds while PwfC1 carries no unit attribute; both are stored as
            // floats.
            get { return this.pwfC0; }
            set
            {
                this.pwfC0 = value;
            }
        }

        // Numeric.PwfC1
        //
        public double PwfC1
        {
            get { return this.pwfC1; }
            set
            {
                this.pwfC1 = value;
            }
        }

        // Numeric.PhasesDcmResolution
        //
        public int PhasesDcmResolution
        {
            // Stored as one byte in binary, limiting it to 0 to 255.
            get { return this.phasesDcmResolution; }
            set
            {
                this.phasesDcmResolution = value;
            }
        }

        // Numeric.FrameOverhead
        //
        public int FrameOverhead
        {
            // Stored as an unsigned 16-bit value in binary, limiting it to 0 to 65535.
            get { return this.frameOverhead; }
            set
            {
                this.frameOverhead = value;
            }
        }

        // Numeric.AcquisitionOverhead
        //
        public int AcquisitionOverhead
        {
            // Stored as an unsigned 16-bit value in binary, like FrameOverhead.
            get { return this.acquisitionOverhead; }
            set
            {
                this.acquisitionOverhead = value;
            }
        }

        // Numeric.DcmStepMeanSetupTime
        //
        [Unit(Unit.s)]
        public double DcmStepMeanSetupTime
        {
            get { return dcmStepMeanSetupTime; }
            set
            {
                dcmStepMeanSetupTime = value;
            }
        }

        // Numeric.DacAdcDitherAccessTime
        //
        [Unit(Unit.s)]
        public double DacAdcDitherAccessTime
        {
            get { return this.dacAdcDitherAccessTime; }
            set
            {
                this.dacAdcDitherAccessTime = value;
            }
        }

        // Numeric.FpgaVersionAtCalibration
        //
        /// <summary>Gets or sets the FPGA version number packed in a 4-bit single hexadecimal digit.</summary>
        [XmlIgnore]
        public Version FpgaVersionAtCalibration
        {
            // Excluded from XML because Version exposes only read-only components;
            // XmlFpgaVersionAtCalibration carries it as text instead.
            get { return this.fpgaVersionAtCalibration; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                this.fpgaVersionAtCalibration = value;
            }
        }
        // Xml serialization proxy.
        /// <summary>Gets or sets the FPGA version number packed in a 4-bit single hexadecimal digit.</summary>
        [XmlElement("FpgaVersionAtCalibration", DataType = "string")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string XmlFpgaVersionAtCalibration
        {
            get { return this.fpgaVersionAtCalibration.ToString(); }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    this.fpgaVersionAtCalibration = new Version(0, 0, 0, 0);
                }
                else
                {
                    this.fpgaVersionAtCalibration = new Version(value);
                }
            }
        }

        // Numeric.CpldSpiBridgeVersion
        //
        /// <summary>Gets or sets the CPLD version number packed in a 4-bit single hexadecimal digit.</summary>
        [XmlIgnore]
        public Version CpldSpiBridgeVersion
        {
            // Excluded from XML for the same reason as the FPGA version; XmlCpldSpiBridgeVersion
            // is its text form.
            get { return this.cpldSpiBridgeVersion; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                this.cpldSpiBridgeVersion = value;
            }
        }
        // Xml serialization proxy.
        /// <summary>Gets or sets the CPLD version number packed in a 4-bit single hexadecimal digit.</summary>
        [XmlElement("CpldSpiBridgeVersion", DataType = "string")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string XmlCpldSpiBridgeVersion
        {
            get { return this.cpldSpiBridgeVersion.ToString(); }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    this.cpldSpiBridgeVersion = new Version(0, 0, 0, 0);
                }
                else
                {
                    this.cpldSpiBridgeVersion = new Version(value);
                }
            }
        }

        /// <summary>
        /// No range check here; the binary writer casts to ushort, so 65536 would be stored as 0.
        /// </summary>
        public int TecProportionalConstant
        {
            get { return this.tecProportionalConstant; }
            set
            {
                this.tecProportionalConstant = value;
            }
        }

        public int TecIntegralConstant
        {
            get { return this.tecIntegralConstant; }
            set
            {
                this.tecIntegralConstant = value;
            }
        }

        /// <summary>
        /// Written as one byte, so values above 255 keep only their low eight bits.
        /// </summary>
        public int DownclockingRatio
        {
            get { return downclockingRatio; }
            set
            {
                downclockingRatio = value;
            }
        }

        public int DcmSpanCorrectionCount
        {
            get { return dcmSpanCorrectionCount; }
            set
            {
                dcmSpanCorrectionCount = value;
            }
        }

        // SuspendDelay
        //
        /// <summary>Gets or sets the required time between two instrument calls.</summary>
        /// <remarks>This property was introduced in module version 5.7.1043.0.</remarks>
        [XmlIgnore]
        public TimeSpan SuspendDelay
        {
            // No range check; negative values, including the default of minus one second, are
            // accepted.
            get { return this.suspendDelay; }
            set
            {
                this.suspendDelay = value;
            }
        }
        // Xml serialization proxy.
        /// <summary>Gets or sets the required time between two instrument calls.</summary>
        /// <remarks>This property was introduced in module version 5.7.1043.0.</remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlElement("SuspendDelay", DataType = "duration")]
        public string XmlSuspendDelay
        {
            // XML carries xs:duration text through XmlConvert: one and a half seconds becomes
            // PT1.5S, and the default becomes -PT1S.
            get { return XmlConvert.ToString(this.suspendDelay); }
            set { this.suspendDelay = XmlConvert.ToTimeSpan(value); }
        }

        // Numeric.BinaryFormatVersion
        //
        protected internal override byte BinaryFormatVersion
        {
            // The format used for writing. It must equal the highest case in Read and Write; a new
            // field needs a ReadVersion7 and WriteVersion7 pair, their cases, and this value
            // raised to 7.
            get { return 6; }
        }

        // Numeric.Read
        //
        internal override void Read(EepromBinaryReader reader, byte version)
        {
            // The caller supplies the version, which selects the layout; formats differ in field
            // order, so the wrong version misaligns every field that follows.
            switch (version)
            {
                case 1: ReadVersion1(reader); break;
                case 2: ReadVersion2(reader); break;
                case 3: ReadVersion3(reader); break;
                case 4: ReadVersion4(reader); break;
                case 5: ReadVersion5(reader); break;
                case 6: ReadVersion6(reader); break;
                default:
                    // Unknown versions throw; the first argument is false here and true in Write,
                    // marking the direction.
                    throw new UnknownEepromVersionException(false, this.GetType().FullName, version);
            }
        }

        // Numeric.Write
        //
        internal override void Write(EepromBinaryWriter writer, byte version)
        {
            switch (version)
            {
                case 1: WriteVersion1(writer); break;
                case 2: WriteVersion2(writer); break;
                case 3: WriteVersion3(writer); break;
                case 4: WriteVersion4(writer); break;
                case 5: WriteVersion5(writer); break;
                case 6: WriteVersion6(writer); break;
                default:
                    throw new UnknownEepromVersionException(true, this.GetType().FullName, version);
            }
        }

        // Numeric.ReadVersion1
        //
        private void ReadVersion1(EepromBinaryReader reader)
        {
            // Format 1 layout: three bytes, a float, a byte, two unsigned 16-bit values, three
            // floats, then SupplyCurrent's own bytes.
            this.memoryWidth            = reader.ReadByte();
            this.memoryDepth            = reader.ReadByte();
            this.baseSumBits            = reader.ReadByte();
            this.maxResolution          = reader.ReadSingle(1e-12);
            this.phasesDcmResolution    = reader.ReadByte();
            this.frameOverhead          = reader.ReadUInt16();
            this.acquisitionOverhead    = reader.ReadUInt16();
            this.pwcPeriod              = reader.ReadSingle(1e-12);
            this.pwfC0                  = reader.ReadSingle(1e-20);
            this.pwfC1                  = reader.ReadSingle(1e-20);
            this.supplyCurrent          = new SupplyCurrent(reader);

            // Fields absent from format 1 get fixed values, while the TEC constants, downclocking
            // ratio, span correction count and suspend delay are left untouched.
            this.fpgaVersionAtCalibration = new Version(0, 0, 0, 0);
            this.cpldSpiBridgeVersion     = new Version(0, 0, 0, 0);
            this.dcmStepMeanSetupTime     = 0.0;
            this.dacAdcDitherAccessTime   = 0.0;
        }

        // Numeric.WriteVersion1
        //
        private void WriteVersion1(EepromBinaryWriter writer)
        {
            // The casts narrow each value: in the default unchecked context a memoryWidth of 300
            // is written as 44, and doubles lose precision beyond a float.
            writer.Write((byte)   this.memoryWidth);
            writer.Write((byte)   this.memoryDepth);
            writer.Write((byte)   this.baseSumBits);
            writer.Write((float)  this.maxResolution);
            writer.Write((byte)   this.phasesDcmResolution);
            writer.Write((ushort) this.frameOverhead);
            writer.Write((ushort) this.acquisitionOverhead);
            writer.Write((float)  this.pwcPeriod);
            writer.Write((float)  this.pwfC0);
            writer.Write((float)  this.pwfC1);
            ((IEepromBinarySave) this.supplyCurrent).Write(writer);
        }

        // Numeric.ReadVersion2
        //
        private void ReadVersion2(EepromBinaryReader reader)
        {
            // Format 2 places the two timing floats between acquisitionOverhead and pwcPeriod, so
            // it cannot build on ReadVersion1 and repeats the whole list.
            this.memoryWidth            = reader.ReadByte();
            this.memoryDepth            = reader.ReadByte();
            this.baseSumBits            = reader.ReadByte();
            this.maxResolution          = reader.ReadSingle(1e-12);
            this.phasesDcmResolution    = reader.ReadByte();
            this.frameOverhead          = reader.ReadUInt16();
            this.acquisitionOverhead    = reader.ReadUInt16();
            this.dcmStepMeanSetupTime   = reader.ReadSingle(PulseEpsilon);
            this.dacAdcDitherAccessTime = reader.ReadSingle(PulseEpsilon);
            this.pwcPeriod              = reader.ReadSingle(1e-12);
            this.pwfC0                  = reader.ReadSingle(1e-20);
            this.pwfC1                  = reader.ReadSingle(1e-20);
            this.supplyCurrent          = new SupplyCurrent(reader);

            // Both versions are reset here; ReadVersion3 and ReadVersion4 then overwrite them with
            // stored values when those formats are read.
            this.fpgaVersionAtCalibration = new Version(0, 0, 0, 0);
            this.cpldSpiBridgeVersion     = new Version(0, 0, 0, 0);
        }

        // Numeric.WriteVersion2
        //
        private void WriteVersion2(EepromBinaryWriter writer)
        {
            writer.Write((byte)   this.memoryWidth);
            writer.Write((byte)   this.memoryDepth);
            writer.Write((byte)   this.baseSumBits);
            writer.Write((float)  this.maxResolution);
            writer.Write((byte)   this.phasesDcmResolution);
            writer.Write((ushort) this.frameOverhead);
            writer.Write((ushort) this.acquisitionOverhead);
            // Same position as in ReadVersion2: the timing floats follow acquisitionOverhead and
            // precede pwcPeriod.
            writer.Write((float)  this.dcmStepMeanSetupTime);
            writer.Write((float)  this.dacAdcDitherAccessTime);
            writer.Write((float)  this.pwcPeriod);
            writer.Write((float)  this.pwfC0);
            writer.Write((float)  this.pwfC1);
            ((IEepromBinarySave) this.supplyCurrent).Write(writer);
        }

        // Numeric.ReadVersion3
        //
        private void ReadVersion3(EepromBinaryReader reader)
        {
            // Format 3 is the format 2 bytes followed by one Int32 holding the packed FPGA
            // version.
            ReadVersion2(reader);

            int packed = reader.ReadInt32();
            this.fpgaVersionAtCalibration = new Version(packed >> 12, (packed >> 8) & 0xF, (packed >> 4) & 0xF, packed & 0xF);
        }

        // Numeric.WriteVersion3
        //
        private void WriteVersion3(EepromBinaryWriter writer)
        {
            WriteVersion2(writer);

            Version version = this.fpgaVersionAtCalibration;
            int packed = ((version.Major & 0xF) << 12) | ((version.Minor & 0xF) << 8) | ((version.Build & 0xF) << 4) | (version.Revision & 0xF);
            writer.Write(packed);
        }

        // Numeric.ReadVersion4
        //
        private void ReadVersion4(EepromBinaryReader reader)
        {
            // Format 4 appends the CPLD version, packed the same way as the FPGA version.
            ReadVersion3(reader);

            int packed = reader.ReadInt32();
            this.cpldSpiBridgeVersion = new Version(packed >> 12, (packed >> 8) & 0xF, (packed >> 4) & 0xF, packed & 0xF);
        }

        // Numeric.WriteVersion4
        //
        private void WriteVersion4(EepromBinaryWriter writer)
        {
            WriteVersion3(writer);

            Version version = this.cpldSpiBridgeVersion;
            int packed = ((version.Major & 0xF) << 12) | ((version.Minor & 0xF) << 8) | ((version.Build & 0xF) << 4) | (version.Revision & 0xF);
            writer.Write(packed);
        }

        // Numeric.ReadVersion5
        //
        private void ReadVersion5(EepromBinaryReader reader)
        {
            // Format 5 appends two unsigned 16-bit TEC constants, an unsigned downclocking byte,
            // and a signed span-correction byte.
            ReadVersion4(reader);

            this.tecProportionalConstant = reader.ReadUInt16();
            this.tecIntegralConstant     = reader.ReadUInt16();
            this.downclockingRatio       = reader.ReadByte();
            // Read as signed, so a stored 0xFF comes back as -1.
            this.dcmSpanCorrectionCount  = reader.ReadSByte();
        }

        // Numeric.WriteVersion5
        //
        private void WriteVersion5(EepromBinaryWriter writer)
        {
            WriteVersion4(writer);

            // The casts keep only the low bits, so out-of-range values wrap rather than fail.
            writer.Write((ushort) this.tecProportionalConstant);
            writer.Write((ushort) this.tecIntegralConstant);
            writer.Write((byte)   this.downclockingRatio);
            writer.Write((sbyte)  this.dcmSpanCorrectionCount);
        }

        // Numeric.ReadVersion6
        //
        private void ReadVersion6(EepromBinaryReader reader)
        {
            ReadVersion5(reader);

            // Format 6 appends the suspend delay as float seconds; for example, a stored 0.25
            // becomes a TimeSpan of 250 milliseconds.
            double seconds = reader.ReadSingle(1e-6);
            this.suspendDelay = TimeSpan.FromSeconds(seconds);
        }

        // Numeric.WriteVersion6
        //
        private void WriteVersion6(EepromBinaryWriter writer)
        {
            WriteVersion5(writer);

            // TotalSeconds is narrowed to a float, so the default of minus one second is written
            // as -1.0.
            writer.Write((float) this.suspendDelay.TotalSeconds);
        }
    }
}
