/*
 * Serves as the abstract base for EEPROM records, giving each one a binary path and a .NET
 * serialization path, plus shared code-conversion helpers. In the binary path, the reader
 * constructor reads one version byte, records it in reader.Versions against the concrete type and
 * calls the subclass Read. On the write side, IEepromBinarySave.Write gets a version from
 * writer.Versions, writes that byte and then calls the subclass Write, so a record is stored as
 * its version byte followed by its data. The SerializationInfo overloads wrap their argument and
 * forward to the ISerializationInfo overloads, which subclasses override. Clone copies memberwise,
 * then lets subclasses replace reference fields.
 */
using System;
using System.Security.Permissions;
using System.Runtime.Serialization;

using Ralsanex.Kernos;
using Ralsanex.Kernos.Platform.Detection;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Otdr.Instrument.Eeprom
{
    #region class EepromBase

    [Serializable()]
    public abstract class EepromBase : ICloneable, ISerializableInfo, IEepromBinarySave, ISerializable
    {
        #region constructors

        protected EepromBase() : base()
        {
        }

        [CLSCompliant(false)]
        protected EepromBase(ISerializationInfo info, StreamingContext context) : base()
        {
            if (info == null)
                throw new ArgumentNullException("info");
        }

        protected EepromBase(SerializationInfo info, StreamingContext context)
            : this((ISerializationInfo)new SerializationInfoWrapper(info), context)
        {
        }

        #endregion

        #region serialization

        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            this.GetObjectData((ISerializationInfo)new SerializationInfoWrapper(info), context);
        }

        #endregion

        #region clone

        public virtual object Clone()
        {
            // MemberwiseClone copies reference fields as shared references. A subclass holding
            // mutable objects must override CloneReferenceMembers to give the copy its own.
            EepromBase copy = (EepromBase)(this.MemberwiseClone());
            copy.CloneReferenceMembers();

            return copy;
        }

        /// <summary>
        /// Runs on the copy, not the original. The base has no reference fields, so here it does
        /// nothing.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
        }

        #endregion

        #region save/load/version

        protected internal abstract byte BinaryFormatVersion { get; }

        internal EepromBase(EepromBinaryReader reader) : base()
        {
            if (reader == null)
                throw new ArgumentNullException("reader");

            byte version = reader.ReadByte();
            // GetType returns the concrete subclass, so each record type gets its own entry.
            reader.Versions.SetVersion(this.GetType(), version);

            // Read is abstract and is called from this constructor, so it runs before the subclass
            // constructor body. At that point the subclass has only its field initializers set.
            this.Read(reader, version);
        }

        internal abstract void Read(EepromBinaryReader reader, byte version);
        internal abstract void Write(EepromBinaryWriter writer, byte version);

        /// <summary>
        /// Writes this record as a part of its owner's: its version, then its data.
        /// </summary>
        internal void Write(EepromBinaryWriter writer)
        {
            ((IEepromBinarySave)this).Write(writer);
        }

        /// <summary>The binary format versions the records' Read and Write switch on.</summary>
        internal const byte VERSION_1 = 1, VERSION_2 = 2, VERSION_3 = 3, VERSION_4 = 4, VERSION_5 = 5, VERSION_6 = 6, VERSION_7 = 7;

        void IEepromBinarySave.Write(EepromBinaryWriter writer)
        {
            // BinaryFormatVersion is passed in with the type. The byte returned is written first
            // so the reader constructor can pick the matching Read layout.
            byte version = writer.Versions.GetVersion(this.GetType(), this.BinaryFormatVersion);
            writer.Write(version);

            this.Write(writer, version);
        }

        #endregion

        #region value conversion

        /// <summary>
        /// Tolerance constants the subclasses pass to EepromBinaryReader.ReadSingle.
        /// </summary>
        internal const double WavelengthEpsilon = 0.00000000001;
        internal const double PulseEpsilon = 0.0000000001;
        internal const double ApdGainEpsilon = 0.001;

        /// <summary>
        /// Maps a FiberCode to its stored int; for example G657 gives 4, and GetFiberCode(4)
        /// returns G657. Any value not listed falls through to 0, the same as G652, so it reads
        /// back as G652.
        /// </summary>
        internal static int GetOtdrDataFiberCode(FiberCode fiberCode)
        {
            switch (fiberCode)
            {
                case FiberCode.G652_CoPhase:
                    return 5;
                case FiberCode.G652:
                    return 0;
                case FiberCode.G655:
                    return 1;
                case FiberCode.G653:
                    return 2;
                case FiberCode.G654:
                    return 3;
                case FiberCode.G657:
                    return 4;
            }

            return 0;
        }

        /// <summary>
        /// Unlike the detector mapping, a stored value outside 0 to 5 throws ArgumentException
        /// instead of falling back.
        /// </summary>
        internal static FiberCode GetFiberCode(int otdrDataFiberCode)
        {
            switch (otdrDataFiberCode)
            {
                case 0:
                    return FiberCode.G652;
                case 1:
                    return FiberCode.G655;
                case 2:
                    return FiberCode.G653;
                case 3:
                    return FiberCode.G654;
                case 4:
                    return FiberCode.G657;
                case 5:
                    return FiberCode.G652_CoPhase;
            }

            throw new ArgumentException("Invalid fiber code.", "otdrDataFiberCode");
        }

        /// <summary>
        /// Any box type not listed maps to ModuleCasing.Unknown.
        /// </summary>
        internal static ModuleCasing GetModuleCasing(BoxType boxType)
        {
            switch (boxType)
            {
                case BoxType.IQ:
                    return ModuleCasing.Iq;
                case BoxType.Iqs:
                    return ModuleCasing.Iqs;
                case BoxType.Ftb:
                    return ModuleCasing.Ftb;
                case BoxType.GO:
                    return ModuleCasing.Go;
                case BoxType.Axs200:
                    return ModuleCasing.Axs200;
            }

            return ModuleCasing.Unknown;
        }

        /// <summary>
        /// Any detector type not listed, Unknown included, is stored as 0, and GetDetectorType(0)
        /// reads it back as Unknown. PhotoDiode round trips as 2.
        /// </summary>
        internal static int GetDetectorType(DetectorType detectorType)
        {
            switch (detectorType)
            {
                case DetectorType.PhotoDiode:
                    return 2;
                case DetectorType.InGaAs:
                    return 3;
                case DetectorType.Hybrid:
                    return 4;
                case DetectorType.Awg:
                    return 5;
            }

            return 0;
        }

        internal static DetectorType GetDetectorType(int detectorType)
        {
            switch (detectorType)
            {
                // Both 0 and 1 read back as Unknown.
                case 0:
                case 1:
                    return DetectorType.Unknown;
                case 2:
                    return DetectorType.PhotoDiode;
                case 3:
                    return DetectorType.InGaAs;
                case 4:
                    return DetectorType.Hybrid;
                case 5:
                    return DetectorType.Awg;
            }

            // Values above 5, or negative ones, also read back as Unknown rather than throwing.
            return DetectorType.Unknown;
        }

        #endregion
    }

    #endregion
}
