/*
 * Holds one optical loss test configuration: a key and name, a bit set of options, link definition
 * counts, threshold selections, and a group of clamped loss, length and timing limits. Numeric
 * setters send each value through NormalizeLoss, NormalizeLength or a direct clamp. The binary
 * deserializing constructor assigns through those same setters, so values read from a stream are
 * clamped too. GetObjectData and the protected constructor write and read one versioned byte
 * stream under the "fs" entry, and their field order must stay identical. Standards are referenced
 * by key and resolved through StandardsRepository.Instance on each use, while Clone and
 * OverwriteWith give each copy its own custom and manual threshold objects.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Ralsanex.Kernos;
using Ralsanex.Oltsx.Thresholds;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Ralsanex.Oltsx
{
    /// <summary>
    /// Besides the binary stream, the public properties without [XmlIgnore] form the XML shape, and
    /// XmlStandardKeys stands in for StandardKeys there.
    /// </summary>
    [Serializable]
    public class OltsTestConfiguration : ISerializableInfo, ICloneable, IComparable
    {
        /// <summary>
        /// Written ahead of all fields by GetObjectData. The reading constructor branches on the
        /// stream version: mainUnitCloserTo is read only from version 3 and unidirectionalPassFail
        /// only from version 4.
        /// </summary>
        private const byte FieldsStreamVersion = 4;
        /// <summary>
        /// Passed to FsReader alongside the stream bytes; the read branches below cover versions up
        /// to 4.
        /// </summary>
        private const byte CurrentFieldsStreamVersion = 4;

        /// <summary>
        /// These bounds are applied to nbConnectors and nbSplices only after deserialization; the
        /// NbConnectors and NbSplices setters store any value.
        /// </summary>
        public const int MinNbConnectors = 2;
        public const int MaxNbConnectors = 99;
        public const int MinNbSplices = 0;
        public const int MaxNbSplices = 99;

        public const int ExtraLossConditioner = 3;

        /// <summary>
        /// Empty until first read through Key, which then assigns a generated value.
        /// </summary>
        private string key;
        private string name;
        /// <summary>
        /// Written to the stream as a short, so only the low 16 bits persist.
        /// </summary>
        private CfgFlags flags;
        
        private ValueFormula bidirLossFormula;
        private MapperAction mapperAction;
        private ReferenceMethod referenceMethod;
        private TestCordGrade testCordType;
        /// <summary>
        /// Starts at MinNbConnectors, the same value RevertLinkDefinitionToFactory restores.
        /// </summary>
        private int nbConnectors = 2;
        private int nbSplices;
        private PonUnitCloserTo mainUnitCloserTo;

        private FiberTypes linkFiberTypes;

        /// <summary>
        /// The initial values in this group equal the defaultValue each setter passes to
        /// NormalizeLoss or NormalizeLength. A NaN or infinite assignment therefore restores the
        /// same value a new instance starts with.
        /// </summary>
        private double preVerifMaxLoss = 2.0;
        private double refMaxLoss = 2.0;
        private double threeConnRefMaxLoss = 4.0;
        private double tcMaxLength = 10.0;

        private double refGradeMmVerifMaxLoss = 0.15;
        private double refGradeSmVerifMaxLoss = 0.25;
        private double stdGradeVerifMaxLoss = 0.75;
        private double refGradeMaxNegativeLoss = -0.1;
        private double stdGradeMaxNegativeLoss = -0.25;

        private double lengthMarginPrecision = 6.0;
        private double lengthMarginPercent = 0.5;
        private double maxNegativeLength = -2.0;

        /// <summary>
        /// Clamped to 0..1000 hours by RefHoursWarning and stored in the stream as a short.
        /// </summary>
        private int refHoursWarning = 12;

        private double macrobendDelta = 1.0;
        private double refMaxNegativeLoss = -0.7;
        private double preVerifMaxNegativeLoss = -0.5;

        private int nbCassettes = 0;
        private CassetteLocation cass1Location;
        private CassetteLocation cass2Location;

        /// <summary>
        /// Created lazily by CustomThresholds and set back to null by
        /// RevertCustomThresholdsToFactory; serialization passes this field itself, which may still
        /// be null, to OltsThresholds.WriteTo.
        /// </summary>
        private OltsThresholds customThresholds;
        /// <summary>
        /// Keys into StandardsRepository. The list may be null until StandardKeys or
        /// XmlStandardKeys creates it, which is why most readers check for null.
        /// </summary>
        private List<string> standardKeys;
        private OltsThresholds manualThresholds;

        private bool skipVerif = false;

        /// <summary>
        /// Excluded from [Serializable] formatting and also absent from the fs stream, so a
        /// deserialized instance starts with hidden false; MemberwiseClone in Clone still copies
        /// it.
        /// </summary>
        [NonSerialized]
        private bool hidden;

        /// <summary>
        /// Defaults to true both in the parameterless constructor and for streams older than
        /// version 4.
        /// </summary>
        private bool unidirectionalPassFail;

        /// <summary>
        /// Sets the enum fields to their Unspecified members, makes fixed link loss the custom link
        /// loss mode, and fills the OPM properties that are never persisted.
        /// </summary>
        public OltsTestConfiguration()
        {
            linkFiberTypes = Oltsx.FiberTypes.Unspecified;
            referenceMethod = ReferenceMethod.Unspecified;
            testCordType = TestCordGrade.Unspecified;
            CustomFixedLinkLoss = true;
            mainUnitCloserTo = PonUnitCloserTo.Unspecified;
            unidirectionalPassFail = true;
            SetDefaultOpmSpecificProperties();
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so ReadOnly is added on top of the
        /// default flags, which hold only CustomFixedLinkLoss.
        /// </summary>
        public OltsTestConfiguration(string key, string name, bool readOnly)
            : this()
        {
            this.key = key;
            this.name = name;
            this.ReadOnly = readOnly;

            SetDefaultOpmSpecificProperties();
        }

        /// <summary>
        /// Rebuilds an instance from the fs byte array written by GetObjectData. It does not chain
        /// to the parameterless constructor, so every persisted field comes from the stream.
        /// Numeric limits are assigned through their property setters and are clamped on the way
        /// in.
        /// </summary>
        [CLSCompliant(false)]
        protected OltsTestConfiguration(ISerializationInfo info, StreamingContext context)
        {
            using (FsReader reader = new FsReader((byte[])info.GetValue("fs", typeof(byte[])), 
                (byte)2, CurrentFieldsStreamVersion))
            {
                System.IO.BinaryReader br = reader.BinaryReader;

                key = br.ReadString();
                name = br.ReadString();
                // Reads must match the writes in GetObjectData field for field; a single mismatch
                // shifts every later value.
                flags = (CfgFlags)br.ReadInt16();

                referenceMethod = (ReferenceMethod)br.ReadByte();
                testCordType = (TestCordGrade)br.ReadByte();
                bidirLossFormula = (ValueFormula)br.ReadByte();
                mapperAction = (MapperAction)br.ReadByte();
                linkFiberTypes = (FiberTypes)br.ReadInt16();
                nbConnectors = br.ReadInt16();
                nbSplices = br.ReadInt16();
                nbCassettes = br.ReadInt16();
                cass1Location = (CassetteLocation)br.ReadByte();
                cass2Location = (CassetteLocation)br.ReadByte();

                // A short count is followed by that many strings. The list is cleared first so the
                // lazily created StandardKeys starts empty.
                int nbStds = br.ReadInt16();
                StandardKeys.Clear();
                for (int i = 0; i < nbStds; i++)
                {
                    StandardKeys.Add(br.ReadString());
                }

                // Custom thresholds, then manual thresholds, each parsed by OltsThresholds from
                // the current reader position.
                customThresholds = OltsThresholds.CreateFrom(br);
                manualThresholds = OltsThresholds.CreateFrom(br);

                // Assigned through setters rather than fields, so an out-of-range or NaN value in
                // the stream is clamped or reset to its default.
                RefGradeMmVerifMaxLoss = br.ReadDouble();
                RefGradeSmVerifMaxLoss = br.ReadDouble();
                StdGradeVerifMaxLoss = br.ReadDouble();
                RefGradeMaxNegativeLoss = br.ReadDouble();
                StdGradeMaxNegativeLoss = br.ReadDouble();
                LengthMarginPrecision = br.ReadDouble();
                LengthMarginPercent = br.ReadDouble();
                MaxNegativeLength = br.ReadDouble();

                PreVerifMaxLoss = br.ReadDouble();
                RefMaxLoss = br.ReadDouble();
                ThreeConnRefMaxLoss = br.ReadDouble();
                TcMaxLength = br.ReadDouble();

                //Legacy TL field
                if (reader.Version < 2)
                    br.ReadDouble();

                // Version 1 streams carry one extra double before this boolean, which is read and
                // discarded just above.
                SkipVerif = br.ReadBoolean();

                RefHoursWarning = br.ReadInt16();
                MacrobendDelta = br.ReadDouble();
                RefMaxNegativeLoss = br.ReadDouble();
                PreVerifMaxNegativeLoss = br.ReadDouble();

                // mainUnitCloserTo exists only in version 3 and later streams; older streams fall
                // back to Unspecified.
                if (reader.Version > 2)
                {
                    mainUnitCloserTo = (PonUnitCloserTo)br.ReadByte();
                }
                else
                {
                    mainUnitCloserTo = PonUnitCloserTo.Unspecified;
                }

                // Version 4 added this flag; earlier streams get the same true default the
                // constructor uses.
                if (reader.Version > 3)
                {
                    unidirectionalPassFail = br.ReadBoolean();
                }
                else
                {
                    unidirectionalPassFail = true;
                }

                // The OPM properties are reset here because this constructor skips the
                // parameterless one.
                SetDefaultOpmSpecificProperties();

                reader.Align();
            }

            // Clamps the counts read from the stream, so a stored 0 connectors becomes 2 and 150
            // splices becomes 99.
            nbConnectors = Math.Max(MinNbConnectors, Math.Min(MaxNbConnectors, 
                nbConnectors));
            nbSplices = Math.Max(MinNbSplices, Math.Min(MaxNbSplices, nbSplices));

            // Guarantees at least one custom link loss mode: a stream with both flags clear gets
            // fixed link loss, as a new instance has.
            if (!CustomFixedLinkLoss && !CustomDynamicLinkLoss)
            {
                CustomFixedLinkLoss = true;
            }
        }

        /// <summary>
        /// Resets the OPM-related properties that neither the binary stream nor XML carries (all
        /// four are [XmlIgnore]). Every constructor calls it, so these never keep stale values.
        /// </summary>
        private void SetDefaultOpmSpecificProperties()
        {
            ActivatedThreshold = false;
            Unit = Unit.None;
            ThresholdsDisplayedUnit = Unit.dBm;
            Wavelength = new TestConfigWavelength();
        }

        /// <summary>
        /// Packs every persisted field into one byte array under the "fs" key. New fields must be
        /// appended at the end and given a version check in the reading constructor, since older
        /// streams stop earlier.
        /// </summary>
        [CLSCompliant(false)]
        public void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            using (FsWriter writer = new FsWriter())
            {
                System.IO.BinaryWriter bw = writer.BinaryWriter;

                bw.Write(FieldsStreamVersion);

                writer.AddVersion(TypeCode.Byte);

                writer.AddVersion(TypeCode.Boolean);

                // Goes through the Key and Name getters, so an empty key is generated and
                // persisted, and a null name is written as an empty string.
                bw.Write(Key);
                bw.Write(Name);
                bw.Write((short)flags);

                bw.Write((byte)referenceMethod);
                bw.Write((byte)testCordType);
                bw.Write((byte)bidirLossFormula);
                bw.Write((byte)mapperAction);
                bw.Write((short)linkFiberTypes);
                bw.Write((short)nbConnectors);
                bw.Write((short)nbSplices);
                bw.Write((short)nbCassettes);
                bw.Write((byte)cass1Location);
                bw.Write((byte)cass2Location);

                // The count is written as a short, matching the ReadInt16 on the reading side.
                bw.Write((short)StandardKeys.Count);
                foreach (string key in StandardKeys)
                {
                    bw.Write(key);
                }

                OltsThresholds.WriteTo(customThresholds, bw);
                OltsThresholds.WriteTo(manualThresholds, bw);

                bw.Write(refGradeMmVerifMaxLoss);
                bw.Write(refGradeSmVerifMaxLoss);
                bw.Write(stdGradeVerifMaxLoss);
                bw.Write(refGradeMaxNegativeLoss);
                bw.Write(stdGradeMaxNegativeLoss);
                bw.Write(lengthMarginPrecision);
                bw.Write(lengthMarginPercent);
                bw.Write(maxNegativeLength);

                bw.Write(preVerifMaxLoss);

                bw.Write(refMaxLoss);
                bw.Write(threeConnRefMaxLoss);
                bw.Write(tcMaxLength);
                bw.Write(skipVerif);

                // RefHoursWarning stays within 0..1000 after its setter, so the short cast keeps
                // the value.
                bw.Write((short)RefHoursWarning);
                bw.Write(macrobendDelta);
                bw.Write(refMaxNegativeLoss);
                bw.Write(preVerifMaxNegativeLoss);

                // Always written, though the reader consumes this byte only from version 3 and the
                // next boolean only from version 4.
                bw.Write((byte)mainUnitCloserTo);

                bw.Write(unidirectionalPassFail);

                info.AddValue("fs", writer.GetBytes());
            }
        }

        /// <summary>
        /// Never returns null or empty: the first read of a missing key stores one from
        /// NewUniqueKey, so even a read from CompareTo or GetObjectData fixes the identity. The
        /// setter rejects null or empty with ArgumentException.
        /// </summary>
        public string Key
        {
            get
            {
                if (string.IsNullOrEmpty(key))
                {
                    key = NewUniqueKey();
                }
                return key;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    throw new ArgumentException();

                key = value;
            }
        }

        /// <summary>
        /// Null is turned into an empty string on read, and the getter stores that empty string
        /// back.
        /// </summary>
        public string Name
        {
            get
            {
                if (name == null)
                    name = string.Empty;
                return name;
            }
            set
            {
                name = value;
            }
        }

        [XmlIgnore]
        public bool ReadOnly
        {
            get { return AreAllFlagsSet(CfgFlags.ReadOnly); }
            set { SetFlags(CfgFlags.ReadOnly, value); }
        }

        /// <summary>
        /// Raw access to the whole flag set as an int, including bits with no named property here,
        /// such as Obsolete.
        /// </summary>
        [XmlIgnore]
        public int Flags
        {
            get { return (int)flags; }
            set { this.flags = (CfgFlags)value; }
        }

        public bool DuplexBidirOn
        {
            get { return AreAllFlagsSet(CfgFlags.DuplexBidirOn); }
            set { SetFlags(CfgFlags.DuplexBidirOn, value); }
        }

        /// <summary>
        /// Reports DuplexBidirOn only while ActiveCertification is set; otherwise it is false
        /// whatever the stored flag holds.
        /// </summary>
        public bool ResolvedDuplexBidirOn
        {
            get
            {
                if (!ActiveCertification)
                    return false;
                return DuplexBidirOn;
            }
        }

        public ValueFormula BidirLossFormula
        {
            get { return this.bidirLossFormula; }
            set { this.bidirLossFormula = value; }
        }

        /// <summary>
        /// Without active certification the stored formula is ignored and Average is returned. For
        /// example, a stored Worst yields Average while ActiveCertification is false.
        /// </summary>
        public ValueFormula ResolvedBidirLossFormula
        {
            get 
            {
                if (!ActiveCertification)
                    return ValueFormula.Average;
                return this.bidirLossFormula; 
            }
        }

        public bool LinkOrlOn
        {
            get { return AreAllFlagsSet(CfgFlags.LinkOrlOn); }
            set { SetFlags(CfgFlags.LinkOrlOn, value); }
        }

        public bool WorstReflectanceOn
        {
            get { return AreAllFlagsSet(CfgFlags.WorstReflectanceOn); }
            set { SetFlags(CfgFlags.WorstReflectanceOn, value); }
        }

        public ReferenceMethod ReferenceMethod
        {
            get { return this.referenceMethod; }
            set { this.referenceMethod = value; }
        }

        public MapperAction MapperAction
        {
            get { return this.mapperAction; }
            set { this.mapperAction = value; }
        }

        public FiberTypes FiberTypes
        {
            get { return this.linkFiberTypes; }
            set { this.linkFiberTypes = value; }
        }

        /// <summary>
        /// Not clamped here; only the deserializing constructor forces the
        /// MinNbConnectors..MaxNbConnectors range.
        /// </summary>
        public int NbConnectors
        {
            get { return this.nbConnectors; }
            set { this.nbConnectors = value; }
        }

        public int NbSplices
        {
            get { return this.nbSplices; }
            set { this.nbSplices = value; }
        }

        public int NbCassettes
        {
            get { return this.nbCassettes; }
            set { this.nbCassettes = value; }
        }

        public TestCordGrade TestCordType
        {
            get { return this.testCordType; }
            set { this.testCordType = value; }
        }

        public CassetteLocation Cassette1Location
        {
            get { return this.cass1Location; }
            set { this.cass1Location = value; }
        }

        public CassetteLocation Cassette2Location
        {
            get { return this.cass2Location; }
            set { this.cass2Location = value; }
        }

        public bool ApplyCustomThresholds
        {
            get { return AreAllFlagsSet(CfgFlags.ApplyCustomThresholds); }
            set { SetFlags(CfgFlags.ApplyCustomThresholds, value); }
        }

        /// <summary>
        /// Derived rather than stored: true when at least one listed key resolves in
        /// StandardsRepository to a standard that is not Hidden. Keys that no longer resolve are
        /// skipped, so a list holding only missing or hidden standards yields false.
        /// </summary>
        public bool ApplyStandardThresholds
        {
            get
            {
                if (standardKeys != null && standardKeys.Count > 0)
                {
                    StandardsRepository stdRep = StandardsRepository.Instance;
                    foreach (string key in standardKeys)
                    {
                        Standard std = stdRep.FindStandardByKey(key);
                        if (std != null && !std.Hidden)
                            return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Never returns null, because a missing set is created on first read. Assigning null
        /// throws ArgumentNullException. RevertCustomThresholdsToFactory relies on the lazy
        /// creation to start over from an empty set.
        /// </summary>
        public OltsThresholds CustomThresholds
        {
            get
            {
                if (customThresholds == null)
                {
                    customThresholds = new OltsThresholds("$ct");
                }

                return customThresholds;
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException();

                customThresholds = value;
            }
        }

        public bool CustomDynamicLinkLoss
        {
            get { return AreAllFlagsSet(CfgFlags.CustomDynamicLinkLoss); }
            set { SetFlags(CfgFlags.CustomDynamicLinkLoss, value); }
        }

        public bool CustomFixedLinkLoss
        {
            get { return AreAllFlagsSet(CfgFlags.CustomFixedLinkLoss); }
            set { SetFlags(CfgFlags.CustomFixedLinkLoss, value); }
        }      

        /// <summary>
        /// Creates the backing list lazily so callers can add to it directly. It is hidden from
        /// XML, where XmlStandardKeys carries the same keys.
        /// </summary>
        [XmlIgnore]
        public List<string> StandardKeys
        {
            get
            {
                if (standardKeys == null)
                    standardKeys = new List<string>();
                return standardKeys;
            }
        }

        /// <summary>
        /// XML bridge for standardKeys: the getter returns an array copy, empty when no list
        /// exists. The setter replaces the list outright, so null or an empty array leaves an empty
        /// list.
        /// </summary>
        [XmlElement("Standards")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string[] XmlStandardKeys
        {
            get
            {
                if (standardKeys != null)
                    return standardKeys.ToArray();
                return new string[0];
            }
            set
            {
                this.standardKeys = new List<string>();
                if (value != null && value.Length != 0)
                {
                    foreach (string key in value)
                    {
                        this.standardKeys.Add(key);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a new collection on every call by resolving each key in list order. Keys with no
        /// matching standard are left out, and hidden standards are included.
        /// </summary>
        [XmlIgnore]
        public StandardCollection Standards
        {
            get
            {
                StandardsRepository repos = StandardsRepository.Instance;

                StandardCollection stdList = new StandardCollection();

                if (standardKeys != null)
                {
                    for (int i = 0; i < standardKeys.Count; i++)
                    {
                        string key = standardKeys[i];
                        Standard cfg = repos.FindStandardByKey(key);
                        if (cfg != null)
                        {
                            stdList.Add(cfg);
                        }
                    }
                }

                return stdList;
            }
        }

        /// <summary>
        /// Same lazy creation and null rejection as CustomThresholds;
        /// RevertManualThresholdsToFactory nulls the field so the next read yields an empty set.
        /// </summary>
        public OltsThresholds ManualThresholds
        {
            get
            {
                if (manualThresholds == null)
                {
                    manualThresholds = new OltsThresholds("$mt");
                }

                return manualThresholds;
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException();

                manualThresholds = value;
            }
        }

        public bool ApplyManualToAllWavelengths
        {
            get { return AreAllFlagsSet(CfgFlags.ApplyManualToAllWavelengths); }
            set { SetFlags(CfgFlags.ApplyManualToAllWavelengths, value); }
        }
        
        /// <summary>
        /// Gates the Resolved properties above and is cleared by Clone(key, name, readOnly).
        /// </summary>
        [XmlIgnore]
        public bool ActiveCertification
        {
            get { return AreAllFlagsSet(CfgFlags.ActiveCertification); }
            set { SetFlags(CfgFlags.ActiveCertification, value); }
        }

        /// <summary>
        /// Runtime-only; written neither to the stream nor to XML.
        /// </summary>
        [XmlIgnore]
        public bool Hidden
        {
            get
            {
                return hidden;
            }
            set
            {
                hidden = value;
            }
        }

        /// <summary>
        /// Setters in this group clamp to a fixed range through NormalizeLoss before the
        /// formatter's own step. For example, 0 becomes 0.01 and 250 becomes 100, while NaN becomes
        /// 2.0.
        /// </summary>
        [Unit(Unit.dB)]
        public double PreVerifMaxLoss
        {
            get { return preVerifMaxLoss; }
            set { preVerifMaxLoss = NormalizeLoss(value, 0.01, 100, 2.0); }
        }

        /// <summary>
        /// Reads as the stored pre-verification limit plus 3.0 dB, so 2.0 shows as 5.0. The setter
        /// writes into the same preVerifMaxLoss field, so this property and PreVerifMaxLoss share
        /// one stored value.
        /// </summary>
        [Unit(Unit.dB)]
        public double PreVerifOM1DulexMaxLoss
        {
            get { return preVerifMaxLoss + 3.0; }
            set { preVerifMaxLoss = NormalizeLoss(value, 0.01, 100, 2.0); }
        }

        /// <summary>
        /// Same pattern over refMaxLoss: the getter adds 3.0 dB to the stored value, and the setter
        /// writes the field RefMaxLoss also uses.
        /// </summary>
        [Unit(Unit.dB)]
        public double RefMaxOM1Loss
        {
            get { return refMaxLoss + 3.0; }
            set { refMaxLoss = NormalizeLoss(value, 0.01, 100, 2.0); }
        }

        [Unit(Unit.dB)]
        public double RefMaxLoss
        {
            get { return refMaxLoss; }
            set { refMaxLoss = NormalizeLoss(value, 0.01, 100, 2.0); }
        }

        /// <summary>
        /// Clamped to 1..10 m, with 10 as the default for NaN or infinity.
        /// </summary>
        [Unit(Unit.m)]
        public double TcMaxLength
        {
            get { return tcMaxLength; }
            set 
            { 
                tcMaxLength = NormalizeLength(value, 1, 10, 10);
            }
        }
        
        [Unit(Unit.dB)]
        public double ThreeConnRefMaxLoss
        {
            get { return threeConnRefMaxLoss; }
            set { threeConnRefMaxLoss = NormalizeLoss(value, 0.01, 100, 4.0); }
        }

        /// <summary>
        /// The getter adds 3.0 dB to threeConnRefMaxLoss, so the default 4.0 reads as 7.0.
        /// </summary>
        [Unit(Unit.dB)]
        public double ThreeConnRefMaxOM1Loss
        {
            get { return threeConnRefMaxLoss + 3.0; }
            set { threeConnRefMaxLoss = NormalizeLoss(value, 0.01, 100, 4.0); }
        }
      
        public bool SkipVerif
        {
            get { return skipVerif; }
            set { skipVerif = value; }
        }

        [Unit(Unit.dB)]
        public double RefGradeMmVerifMaxLoss
        {
            get { return refGradeMmVerifMaxLoss; }
            set { refGradeMmVerifMaxLoss = NormalizeLoss(value, 0.01, 100, 0.15); }
        }

        [Unit(Unit.dB)]
        public double RefGradeSmVerifMaxLoss
        {
            get { return refGradeSmVerifMaxLoss; }
            set { refGradeSmVerifMaxLoss = NormalizeLoss(value, 0.01, 100, 0.25); }
        }

        [Unit(Unit.dB)]
        public double StdGradeVerifMaxLoss
        {
            get { return stdGradeVerifMaxLoss; }
            set { stdGradeVerifMaxLoss = NormalizeLoss(value, 0.01, 100, 0.75); }
        }

        /// <summary>
        /// Negative limits use the range -100 to -0.01, so a positive input such as 0.3 is pushed
        /// to -0.01.
        /// </summary>
        [Unit(Unit.dB)]
        public double RefGradeMaxNegativeLoss
        {
            get { return refGradeMaxNegativeLoss; }
            set { refGradeMaxNegativeLoss = NormalizeLoss(value, -100, -0.01, -0.1); }
        }

        [Unit(Unit.dB)]
        public double StdGradeMaxNegativeLoss
        {
            get { return stdGradeMaxNegativeLoss; }
            set { stdGradeMaxNegativeLoss = NormalizeLoss(value, -100, -0.01, -0.25); }
        }

        /// <summary>
        /// Clamped to 6..20 m, so 3 becomes 6.
        /// </summary>
        [Unit(Unit.m)]
        public double LengthMarginPrecision
        {
            get { return lengthMarginPrecision; }
            set { lengthMarginPrecision = NormalizeLength(value, 6, 20, 6); }
        }

        [Unit(Unit.Percent)]
        public double LengthMarginPercent
        {
            get { return lengthMarginPercent; }
            set 
            {
                // NaN and infinity reset to 0.5. Any other value is clamped to
                // the range 0.5 to 10, so 0.2 becomes 0.5 and 12 becomes 10.
                if (double.IsNaN(value) || double.IsInfinity(value))
                {
                    lengthMarginPercent = 0.5;
                }
                else
                {
                    // Unlike the other limit setters, this one skips OltsFormatter and stores the
                    // clamped value directly.
                    lengthMarginPercent = Math.Min(10, Math.Max(0.5, value));
                }
            }
        }

        /// <summary>
        /// These three getters return constants; they are not backed by fields and not persisted,
        /// and they ignore the configured margins.
        /// </summary>
        [XmlIgnore]
        [Unit(Unit.m)]
        public double LengthMarginPrecisionWithPritalia930
        {
            get { return 100; }
        }

        [XmlIgnore]
        [Unit(Unit.Percent)]
        public double LengthMarginPercentWithPritalia930
        {
            get { return 0.5; }
        }

        [XmlIgnore]
        [Unit(Unit.m)]
        public double TcMaxLengthWithPritalia930
        {
            get { return 100; }
        }

        /// <summary>
        /// Clamped to -100..-0.01 m, with -2 as the default for NaN or infinity.
        /// </summary>
        [Unit(Unit.m)]
        public double MaxNegativeLength
        {
            get { return maxNegativeLength; }
            set { maxNegativeLength = NormalizeLength(value, -100, -0.01, -2); }
        }

        /// <summary>
        /// Integer clamp with no formatter step, so -5 becomes 0 and 5000 becomes 1000.
        /// </summary>
        [Unit(Unit.h)]
        public int RefHoursWarning
        {
            get { return refHoursWarning; }
            set { refHoursWarning = Math.Min(1000, Math.Max(0, value)); }
        }

        [Unit(Unit.dB)]
        public double RefMaxNegativeLoss
        {
            get { return refMaxNegativeLoss; }
            set { refMaxNegativeLoss = NormalizeLoss(value, -100, -0.01, -0.7); }
        }

        [Unit(Unit.dB)]
        public double PreVerifMaxNegativeLoss
        {
            get { return preVerifMaxNegativeLoss; }
            set { preVerifMaxNegativeLoss = NormalizeLoss(value, -100, -0.01, -0.5); }
        }

        /// <summary>
        /// The lower bound is 0.1 dB here instead of the 0.01 used by the other positive loss
        /// limits.
        /// </summary>
        [Unit(Unit.dB)]
        public double MacrobendDelta
        {
            get { return macrobendDelta; }
            set { macrobendDelta = NormalizeLoss(value, 0.1, 100, 1.0); }
        }

        public PonUnitCloserTo MainUnitCloserTo
        {
            get { return mainUnitCloserTo; }
            set { mainUnitCloserTo = value; }
        }

        public bool UnidirectionalPassFail
        {
            get { return unidirectionalPassFail; }
            set { unidirectionalPassFail = value; }
        }

        /// <summary>
        /// These four properties are reset by SetDefaultOpmSpecificProperties in every constructor
        /// and are not persisted; CloneReferenceMembers gives a clone its own Wavelength.
        /// </summary>
        [XmlIgnore]
        public bool ActivatedThreshold { get; set; }

        [XmlIgnore]
        [CLSCompliant(false)]
        public Unit Unit { get; set; }

        [XmlIgnore]
        [CLSCompliant(false)]
        public Unit ThresholdsDisplayedUnit { get; set; }

        [XmlIgnore]
        public TestConfigWavelength Wavelength { get; set; }

        /// <summary>
        /// Returns a fresh GUID passed through the ToListKey extension; Key and RenewKey use it.
        /// </summary>
        public static string NewUniqueKey()
        {
            return Guid.NewGuid().ToListKey();
        }

        /// <summary>
        /// Copies every persisted setting from config except the key, so this instance keeps its
        /// identity. ReadOnly is cleared after the flags are copied, whatever the source holds.
        /// Hidden and the OPM properties are not taken from config.
        /// </summary>
        public void OverwriteWith(OltsTestConfiguration config)
        {
            this.flags = config.flags;
            this.SetFlags(CfgFlags.ReadOnly, false);

            this.name = config.name;

            this.bidirLossFormula = config.bidirLossFormula;
            this.mapperAction = config.mapperAction;
            this.linkFiberTypes = config.linkFiberTypes;
            this.nbConnectors = config.nbConnectors;
            this.nbSplices = config.nbSplices;
            this.nbCassettes = config.nbCassettes;
            this.cass1Location = config.cass1Location;
            this.cass2Location = config.cass2Location;

            this.standardKeys = config.standardKeys;
            this.customThresholds = config.customThresholds;
            this.manualThresholds = config.manualThresholds;

            this.referenceMethod = config.referenceMethod;
            this.testCordType = config.testCordType;
            this.mainUnitCloserTo = config.mainUnitCloserTo;
            this.preVerifMaxLoss = config.preVerifMaxLoss;
            this.refMaxLoss = config.refMaxLoss;
            this.tcMaxLength = config.tcMaxLength;
            this.threeConnRefMaxLoss = config.threeConnRefMaxLoss;

            this.skipVerif = config.skipVerif;
            this.refGradeMmVerifMaxLoss = config.refGradeMmVerifMaxLoss;
            this.refGradeSmVerifMaxLoss = config.refGradeSmVerifMaxLoss;
            this.stdGradeVerifMaxLoss = config.stdGradeVerifMaxLoss;
            this.refGradeMaxNegativeLoss = config.refGradeMaxNegativeLoss;
            this.stdGradeMaxNegativeLoss = config.stdGradeMaxNegativeLoss;
            this.lengthMarginPrecision = config.lengthMarginPrecision;
            this.lengthMarginPercent = config.lengthMarginPercent;;
            this.maxNegativeLength = config.maxNegativeLength;
            this.refHoursWarning = config.refHoursWarning;
            this.macrobendDelta = config.macrobendDelta;
            this.refMaxNegativeLoss = config.refMaxNegativeLoss;
            this.preVerifMaxNegativeLoss = config.preVerifMaxNegativeLoss;
            this.unidirectionalPassFail = config.unidirectionalPassFail;

            // Must run after the reference fields are assigned; without it both configurations
            // would share one key list and the same threshold objects.
            CloneReferenceMembers();
        }

        /// <summary>
        /// Replaces any existing key with a freshly generated one; the name and settings are
        /// untouched.
        /// </summary>
        public void RenewKey()
        {
            key = NewUniqueKey();
        }

        /// <summary>
        /// Decides whether this configuration fits a unit. It starts as applicable only when no
        /// standard or custom thresholds and no dynamic link loss are set. Thresholds are checked
        /// only when the unit supports certification or only custom thresholds are used, and only
        /// if the fiber types are unspecified or overlap. For example, supportsCert false with a
        /// standard selected skips the whole block and returns false.
        /// </summary>
        public bool IsApplicable(bool supportsCert, FiberTypes fiberTypes, Wavelength[] wavelengths)
        {
            bool applicable = false;

            bool applyStandardThresholds = ApplyStandardThresholds;
            bool applyCustomThresholds = ApplyCustomThresholds;

            if (!applyStandardThresholds && !applyCustomThresholds && !CustomDynamicLinkLoss)
            {
                applicable = true;
            }

            // A configuration with no thresholds and no dynamic link loss stays applicable
            // whatever the fiber types, since nothing below clears the initial true except the
            // dynamic-loss check.
            if (supportsCert || (!applyStandardThresholds && applyCustomThresholds))
            {
                if (linkFiberTypes == FiberTypes.Unspecified || 
                    FiberTypesExtensions.IsOneSet(linkFiberTypes, fiberTypes))
                {
                    if (applyStandardThresholds)
                    {
                        StandardsRepository stdRep = StandardsRepository.Instance;
                        foreach (string key in StandardKeys)
                        {
                            Standard std = stdRep.FindStandardByKey(key);
                            // Standards are matched with a last argument of false and custom
                            // thresholds with true. An empty custom set counts as applicable.
                            if (std != null && std.Values.IsAnyApplicable(fiberTypes, wavelengths, false))
                            {
                                applicable = true;
                                break;
                            }
                        }
                    }

                    if (!applicable && applyCustomThresholds)
                    {
                        if (CustomThresholds.Values.Count == 0 || 
                            CustomThresholds.Values.IsAnyApplicable(fiberTypes, wavelengths, true))
                        {
                            applicable = true;
                        }
                    }
                }

                // Dynamic link loss requires certification support. For example, supportsCert
                // false with matching custom thresholds and CustomDynamicLinkLoss set ends as
                // false.
                if (applicable && !supportsCert && CustomDynamicLinkLoss)
                {
                    applicable = false;
                }
            }

            return applicable;
        }

        /// <summary>
        /// Resets the measurement options but leaves thresholds, link definition and limits alone.
        /// LinkOrlOn follows the caller's flag, and the formula becomes Worst.
        /// </summary>
        public void RevertPropertiesToFactory(bool supportLinkORL)
        {
            this.referenceMethod = ReferenceMethod.Unspecified;
            this.testCordType = TestCordGrade.Unspecified;
            this.SetFlags(CfgFlags.LinkOrlOn, supportLinkORL);
            this.SetFlags(CfgFlags.DuplexBidirOn, false);
            this.bidirLossFormula = ValueFormula.Worst;
            this.mainUnitCloserTo = PonUnitCloserTo.Unspecified;
            this.unidirectionalPassFail = true;
        }

        /// <summary>
        /// Restores 2 connectors and 0 splices, and clears the fiber types only when asked.
        /// </summary>
        public void RevertLinkDefinitionToFactory(bool revertFiberType)
        {
            if (revertFiberType)
            {
                linkFiberTypes = Oltsx.FiberTypes.Unspecified;
            }
            nbConnectors = 2;
            nbSplices = 0;
        }

        /// <summary>
        /// Nulling the field lets the CustomThresholds getter create a fresh empty set on next use,
        /// and the mode returns to fixed link loss. ApplyCustomThresholds is left unchanged.
        /// </summary>
        public void RevertCustomThresholdsToFactory()
        {
            this.CustomFixedLinkLoss = true;
            this.CustomDynamicLinkLoss = false;
            this.customThresholds = null;
        }

        public void RevertManualThresholdsToFactory()
        {
            this.manualThresholds = null;
        }

        /// <summary>
        /// Removes only LinkOrl entries from the manual set, walking backwards so RemoveAt does not
        /// shift entries still to be visited.
        /// </summary>
        public void RevertManualOrlThresholdsToFactory()
        {
            if (manualThresholds == null)
                return;

            for (int i = manualThresholds.Values.Count - 1; i >= 0; i--)
            {
                if (manualThresholds.Values[i].Kind == ValueKind.LinkOrl)
                {
                    manualThresholds.Values.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Same backward removal for the three manual loss and power kinds; other kinds, including
        /// LinkOrl, stay.
        /// </summary>
        public void RevertManualOpmThresholdsToFactory()
        {
            if (manualThresholds == null)
                return;

            for (int i = manualThresholds.Values.Count - 1; i >= 0; i--)
            {
                if (manualThresholds.Values[i].Kind == ValueKind.MaxManualLoss ||
                    manualThresholds.Values[i].Kind == ValueKind.MaxManualPower ||
                    manualThresholds.Values[i].Kind == ValueKind.MinManualPower)
                {
                    manualThresholds.Values.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Copies only the numeric limits and SkipVerif, straight into fields without rerunning the
        /// setters' clamps. Key, name, flags, link definition and thresholds stay as they were.
        /// </summary>
        public void OverwriteBackdoorValues(OltsTestConfiguration config)
        {
            this.preVerifMaxLoss = config.preVerifMaxLoss;
            this.refMaxLoss = config.refMaxLoss;
            this.threeConnRefMaxLoss = config.threeConnRefMaxLoss;
            this.tcMaxLength = config.tcMaxLength;

            this.skipVerif = config.skipVerif;
            this.refGradeMmVerifMaxLoss = config.refGradeMmVerifMaxLoss;
            this.refGradeSmVerifMaxLoss = config.refGradeSmVerifMaxLoss;
            this.stdGradeVerifMaxLoss = config.stdGradeVerifMaxLoss;
            this.refGradeMaxNegativeLoss = config.refGradeMaxNegativeLoss;
            this.stdGradeMaxNegativeLoss = config.stdGradeMaxNegativeLoss;
            this.lengthMarginPrecision = config.lengthMarginPrecision;
            this.lengthMarginPercent = config.lengthMarginPercent;;
            this.maxNegativeLength = config.maxNegativeLength;
            this.refHoursWarning = config.refHoursWarning;
            this.macrobendDelta = config.macrobendDelta;
            this.refMaxNegativeLoss = config.refMaxNegativeLoss;
            this.preVerifMaxNegativeLoss = config.preVerifMaxNegativeLoss;
        }

        /// <summary>
        /// Overload that discards the missing-standard indicator.
        /// </summary>
        public OltsThresholdsCollection GetActiveThresholdsCollection()
        {
            bool missingStdFound;
            return GetActiveThresholdsCollection(out missingStdFound);
        }

        /// <summary>
        /// Custom thresholds come first when ApplyCustomThresholds is set, followed by each
        /// resolvable standard in key order. Unlike ApplyStandardThresholds, this includes hidden
        /// standards. An unresolvable key is skipped and reported through missingStdFound; for
        /// example, keys A and B with B absent yield A's standard plus true.
        /// </summary>
        public OltsThresholdsCollection GetActiveThresholdsCollection(out bool missingStdFound)
        {
            OltsThresholdsCollection thresholds = new OltsThresholdsCollection();
            missingStdFound = false;

            if (ApplyCustomThresholds)
            {
                thresholds.Add(CustomThresholds);
            }

            if (standardKeys != null && standardKeys.Count > 0)
            {
                StandardsRepository stdRep = StandardsRepository.Instance;
                foreach (string key in standardKeys)
                {
                    Standard std = stdRep.FindStandardByKey(key);
                    if (std != null)
                    {
                        thresholds.Add(std);
                    }
                    else
                    {
                        missingStdFound = true;
                    }
                }
            }

            return thresholds;
        }

        /// <summary>
        /// Collects unresolvable keys first and removes them afterwards, since removing from
        /// standardKeys inside its own foreach would throw. obsoleteKeys holds each such key once.
        /// </summary>
        public void RemoveObsoleteStandardKeys()
        {
            if (standardKeys != null && standardKeys.Count > 0)
            {
                List<string> obsoleteKeys = new List<string>();

                StandardsRepository stdRep = StandardsRepository.Instance;
                foreach (string key in standardKeys)
                {
                    if (!stdRep.StandardKeyExists(key) && !obsoleteKeys.Contains(key))
                    {
                        obsoleteKeys.Add(key);
                    }
                }

                foreach (string obsoleteKey in obsoleteKeys)
                {
                    this.standardKeys.Remove(obsoleteKey);
                }
            }
        }

        /// <summary>
        /// True when any bit of setFlags is set; every call in this class passes a single flag, so
        /// the result is that flag's state.
        /// </summary>
        private bool AreAllFlagsSet(CfgFlags setFlags)
        {
            return (flags & setFlags) != 0;
        }

        /// <summary>
        /// Sets or clears exactly the given bits and leaves all others.
        /// </summary>
        private void SetFlags(CfgFlags setFlags, bool set)
        {
            if (set)
            {
                flags |= setFlags;
            }
            else
            {
                flags &= ~setFlags;
            }
        }

        /// <summary>
        /// NaN or infinity yields the default directly. Any other value is clamped into [minValue,
        /// maxValue] and then passed, with the default, to the current formatter's NormalizeLoss,
        /// whose result is returned.
        /// </summary>
        private static double NormalizeLoss(double value, double minValue, double maxValue, double defaultValue)
        {
            if (double.IsNaN(value) || double.IsInfinity(value))
                return defaultValue;
            return OltsFormatter.CurrentFormatter.NormalizeLoss(
                Math.Min(maxValue, Math.Max(minValue, value)), defaultValue);
        }

        /// <summary>
        /// Same steps as NormalizeLoss, but it ends with the formatter's NormalizeDistance.
        /// </summary>
        private static double NormalizeLength(double value, double minValue, double maxValue, double defaultValue)
        {
            if (double.IsNaN(value) || double.IsInfinity(value))
                return defaultValue;
            return OltsFormatter.CurrentFormatter.NormalizeDistance(
                Math.Min(maxValue, Math.Max(minValue, value)), defaultValue);
        }

        /// <summary>
        /// MemberwiseClone copies every field, including key, flags and hidden.
        /// CloneReferenceMembers then gives the copy its own thresholds, key list and wavelength.
        /// </summary>
        public object Clone()
        {
            OltsTestConfiguration retVal = (OltsTestConfiguration)this.MemberwiseClone();
            retVal.CloneReferenceMembers();
            return retVal;
        }

        /// <summary>
        /// Writes the key and name straight into fields, bypassing the Key setter, so a null or
        /// empty key is accepted and replaced by a generated one on first read. The copy also loses
        /// ActiveCertification.
        /// </summary>
        public OltsTestConfiguration Clone(string key, string name, bool readOnly)
        {
            OltsTestConfiguration retVal = (OltsTestConfiguration)Clone();
            retVal.key = key;
            retVal.name = name;
            retVal.ReadOnly = readOnly;
            retVal.ActiveCertification = false;
            return retVal;
        }

        /// <summary>
        /// Writable copy that keeps the original key and certification state.
        /// </summary>
        public OltsTestConfiguration CloneForMeasure()
        {
            OltsTestConfiguration retVal = (OltsTestConfiguration)Clone();
            retVal.ReadOnly = false;
            return retVal;
        }

        /// <summary>
        /// Replaces shared references with copies, so call it on the object that should own them:
        /// the clone, or the target of OverwriteWith. The key list copy is shallow, which is enough
        /// for immutable strings.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            if (this.customThresholds != null)
                this.customThresholds = (OltsThresholds)this.customThresholds.Clone();
            if (this.standardKeys != null)
                this.standardKeys = new List<string>(this.standardKeys);
            if (this.manualThresholds != null)
                this.manualThresholds = (OltsThresholds)this.manualThresholds.Clone();
            if (this.Wavelength != null)
                this.Wavelength = (TestConfigWavelength)this.Wavelength.Clone();
        }

        /// <summary>
        /// Null sorts before this instance; any object that is not an OltsTestConfiguration makes
        /// the cast throw InvalidCastException.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj == null)
                return 1;

            return CompareTo((OltsTestConfiguration)obj);
        }

        /// <summary>
        /// Orders by Key, then Name, using culture-sensitive string.Compare. Once both match it
        /// acts as an equality test: any differing setting returns 1 in either direction, so only 0
        /// carries meaning past the key and name order. Hidden and the OPM properties are not
        /// compared.
        /// </summary>
        public int CompareTo(OltsTestConfiguration config)
        {
            if (config == null)
                return 1;

            int retVal = string.Compare(this.Key, config.Key);

            if (retVal == 0)
            {
                retVal = string.Compare(this.Name, config.Name);

                if (retVal == 0)
                {
                    if ((this.flags != config.flags) ||
                        (this.bidirLossFormula != config.bidirLossFormula) || 
                        (this.mapperAction != config.mapperAction) || 
                        this.referenceMethod != config.referenceMethod || 
                        (this.linkFiberTypes != config.linkFiberTypes) ||
                        this.testCordType != config.testCordType ||
                        (this.nbConnectors != config.nbConnectors) ||
                        (this.nbSplices != config.nbSplices) ||
                        this.nbCassettes != config.nbCassettes ||
                        this.cass1Location != config.cass1Location ||
                        this.cass2Location != config.cass2Location ||
                        
                        this.preVerifMaxLoss != config.preVerifMaxLoss ||
                        this.refMaxLoss != config.refMaxLoss ||
                        this.threeConnRefMaxLoss != config.threeConnRefMaxLoss ||
                        this.skipVerif != config.skipVerif ||
                        this.refGradeMmVerifMaxLoss != config.refGradeMmVerifMaxLoss ||
                        this.refGradeSmVerifMaxLoss != config.refGradeSmVerifMaxLoss ||
                        this.stdGradeVerifMaxLoss != config.stdGradeVerifMaxLoss ||
                        this.refGradeMaxNegativeLoss != config.refGradeMaxNegativeLoss ||
                        this.stdGradeMaxNegativeLoss != config.stdGradeMaxNegativeLoss ||
                        this.tcMaxLength != config.tcMaxLength ||
                        this.lengthMarginPrecision != config.lengthMarginPrecision ||
                        this.lengthMarginPercent != config.lengthMarginPercent ||
                        this.maxNegativeLength != config.maxNegativeLength ||
                        this.refHoursWarning != config.refHoursWarning ||
                        this.macrobendDelta != config.macrobendDelta ||
                        this.refMaxNegativeLoss != config.refMaxNegativeLoss ||
                        this.preVerifMaxNegativeLoss != config.preVerifMaxNegativeLoss ||

                        this.mainUnitCloserTo != config.mainUnitCloserTo ||

                        this.unidirectionalPassFail != config.unidirectionalPassFail)
                    {
                        retVal = 1;
                    }
                    else
                    {
                        // Standard keys compare as sets: equal counts, plus every key of this one
                        // found in the other, so [A, B] matches [B, A].
                        retVal = this.StandardKeys.Count.CompareTo(config.StandardKeys.Count);
                        if (retVal == 0)
                        {
                            foreach (string key in this.StandardKeys)
                            {
                                if (!config.StandardKeys.Contains(key))
                                {
                                    retVal = 1;
                                    break;
                                }
                            }

                            if (retVal == 0)
                            {
                                // The getters create empty threshold sets on both sides if
                                // missing, so an unset custom set compares like an empty one.
                                retVal = CustomThresholds.CompareTo(config.CustomThresholds);
                                if (retVal == 0)
                                {
                                    retVal = ManualThresholds.CompareTo(config.ManualThresholds);
                                }
                            }
                        }
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Case-insensitive ordinal comparison by name; a null configuration is treated as having
        /// an empty name.
        /// </summary>
        public class NameComparer : Comparer<OltsTestConfiguration>
        {
            public override int Compare(OltsTestConfiguration c1, OltsTestConfiguration c2)
            {
                return string.Compare(c1 != null ? c1.Name : string.Empty,
                    c2 != null ? c2.Name : string.Empty, StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// Bit values persist through the short in the stream, so existing members must keep their
        /// bits. Obsolete has no property in this class.
        /// </summary>
        [Flags]
        private enum CfgFlags
        {
            None = 0x0000,
            ReadOnly = 0x0001,
            DuplexBidirOn = 0x0002,
            LinkOrlOn = 0x0004,
            WorstReflectanceOn = 0x0008,
            ApplyCustomThresholds = 0x0010,
            Obsolete = 0x0020,
            CustomFixedLinkLoss = 0x0040,
            CustomDynamicLinkLoss = 0x0080,
            ApplyManualToAllWavelengths = 0x0100,
            ActiveCertification = 0x0200
        }
    }
}
