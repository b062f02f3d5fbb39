/*
 * Holds one Fresnel correction entry of the EEPROM calibration: a pair of byte codes that identify
 * the entry, a value in dBV and a calibration status. The entry is read and written in two forms.
 * One is a keyed form through ISerializationInfo, which the .NET serialization overloads reach by
 * wrapping their SerializationInfo in SerializationInfoWrapper. The other is a versioned binary
 * EEPROM record, where Read and Write dispatch on the format version; only version 1 is handled,
 * and any other version throws UnknownEepromVersionException.
 */
using System;
using Ralsanex.Kernos;
using Sl = System.Runtime.Serialization;

namespace Ralsanex.Otdr.Instrument.Eeprom
{
    [Serializable()]
    [EepromGuid("{B3B80B6B-D1EA-4BAE-BF76-103859C96864}")]
    public class FresnelCorrection : EepromBase, Sl.ISerializable
    {
        private byte tzCode;
        private byte vampCode;
        private double value;
        private CalibrationStatus calibrationStatus;

        public FresnelCorrection() {
        }

        [CLSCompliant(false)]
        protected FresnelCorrection(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context) {
            // The base constructor has already been given info by the time this check runs.
            if (info == null) {
                throw new ArgumentNullException("info");
            }
            // A SerializationException on any key is swallowed. Fields read before the missing key
            // keep their values and the rest stay at their defaults (0, 0.0, status 0).
            try {
                this.tzCode = info.GetByte("tzCode");
                this.vampCode = info.GetByte("vampCode");
                this.value = info.GetDouble("value");
                this.calibrationStatus = (CalibrationStatus)info.GetInt32("calibrationStatus");
            }
            catch (System.Runtime.Serialization.SerializationException) {
            }
        }

        [CLSCompliant(false)]
        public override void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
            // Base keys are added first, so a keyed record holds the base data plus these four
            // keys.
            base.GetObjectData(info, context);
            info.AddValue("tzCode", this.tzCode);
            info.AddValue("vampCode", this.vampCode);
            info.AddValue("value", this.value);
            info.AddValue("calibrationStatus", (int)this.calibrationStatus);
        }

        public byte TzCode {
            get { return this.tzCode; }
            set { this.tzCode = value; }
        }

        public byte VampCode {
            get { return this.vampCode; }
            set { this.vampCode = value; }
        }

        [Unit(Unit.dBV)]
        public double Value {
            get { return this.value; }
            set { this.value = value; }
        }

        public CalibrationStatus CalibrationStatus {
            get { return this.calibrationStatus; }
            set { this.calibrationStatus = value; }
        }

        #region EepromBinary

        internal FresnelCorrection(EepromBinaryReader reader)
            : base(reader) {
        }

        /// <summary>
        /// Read and Write must both accept this number, or saving and loading a record would throw.
        /// </summary>
        protected override internal byte BinaryFormatVersion {
            get { return 1; }
        }

        internal override void Read(EepromBinaryReader reader, byte version) {
            switch (version) {
                case 1:
                    this.ReadVersion1(reader);
                    break;
                default:
                    throw new UnknownEepromVersionException(false, this.GetType().FullName, version);
            }
        }

        internal override void Write(EepromBinaryWriter writer, byte version) {
            switch (version) {
                case 1:
                    this.WriteVersion1(writer);
                    break;
                default:
                    throw new UnknownEepromVersionException(true, this.GetType().FullName, version);
            }
        }

        /// <summary>
        /// The byte order (tzCode, vampCode, status, value) must match WriteVersion1 exactly. Note
        /// that status comes before value here, unlike the keyed form.
        /// </summary>
        private void ReadVersion1(EepromBinaryReader reader) {
            this.tzCode = reader.ReadByte();
            this.vampCode = reader.ReadByte();
            this.calibrationStatus = (CalibrationStatus)reader.ReadByte();
            // The value is stored as a single-precision float, so a round trip through the EEPROM
            // loses double precision: 0.1 comes back as about 0.100000001.
            this.value = reader.ReadSingle(ApdGainEpsilon);
        }

        private void WriteVersion1(EepromBinaryWriter writer) {
            writer.Write(this.tzCode);
            writer.Write(this.vampCode);
            // Status is narrowed to one byte, so only enum values from 0 to 255 survive a round
            // trip.
            writer.Write((byte)this.calibrationStatus);
            // cast to a float otherwise we can go over the max value for a single.
            writer.Write((float)this.value);
        }

        #endregion

        #region .Net Serialization

        /// <summary>
        /// The .NET formatter path is wrapped so that both paths share the keyed constructor above.
        /// </summary>
        protected FresnelCorrection(Sl.SerializationInfo info, Sl.StreamingContext context)
            : this(new SerializationInfoWrapper(info), context) {
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(Sl.SerializationInfo info, Sl.StreamingContext context) {
            // Forwards to the keyed overload, so both paths write the same keys.
            GetObjectData(new SerializationInfoWrapper(info), context);
        }

        #endregion
    }
}
