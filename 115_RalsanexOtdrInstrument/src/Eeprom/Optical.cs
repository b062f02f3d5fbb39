/*
 * Holds optical calibration data for an instrument module: typical losses, internal fiber length,
 * pass/fail status of several calibration tests, a fiber code, an output port, and a reference
 * Fresnel measurement. It moves this data between a versioned EEPROM binary layout, numbered 1 to
 * 6, and .NET ISerializable streams under fixed key names. From format 3 on, each binary reader
 * and writer runs the previous format's routine and then appends its own fields. Formats 1 and 2
 * are separate because format 2 inserts the over-temperature status between existing bytes. Status
 * and fiber-code enums are stored as bytes in binary and as integers in serialization streams.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Otdr.Instrument.Eeprom
{
    /// <summary>
    ///  Represents the EEPROM data associated with the "Optical" sub-module.
    /// </summary>
    [EepromGuidAttribute("{8CC5A7E5-F7D7-4E7B-97B6-6A5825E83019}"), Serializable]
    public class Optical : EepromBase, ISerializable
    {
        /// <summary>
        /// Stored as a float in every binary format, so it has single precision after a binary
        /// round trip.
        /// </summary>
        private double typicalLaserToOutputLoss;
        private double typicalOutputToApdLoss;
        private double internalFiberMinimumLength;
        /// <summary>
        /// Every status field is stored as one byte in binary, so only values 0 to 255 survive.
        /// </summary>
        private CalibrationStatus dynamicRangeTestStatus;
        private CalibrationStatus linearityTestStatus;
        private CalibrationStatus measurementTestStatus;
        private CalibrationStatus lossExactitudeTestStatus;
        private CalibrationStatus deadZoneTestStatus;
        private CalibrationStatus overTemperatureTestStatus;
        /// <summary>
        /// Stored from binary format 4 on as one raw byte.
        /// </summary>
        private byte outputPort;
        private CalibrationStatus recoveryTestStatus;
        private CalibrationStatus oscillationTestStatus;
        /// <summary>
        /// The Fresnel values appear only in binary format 6 and are stored as full doubles, unlike
        /// the float fields.
        /// </summary>
        private double refFresnelValue;
        private double refFresnelRelativePosition;
        /// <summary>
        /// Defaults to SingleMode until binary format 3 or later, or a serialization stream,
        /// supplies a value.
        /// </summary>
        private FiberCode fiberCode = FiberCode.SingleMode;

        // Optical.ctor
        //
        public Optical()
        {
        }

        // Optical.ctor (binary reader)
        //
        internal Optical(EepromBinaryReader reader)
            : base(reader)
        {
        }

        // Optical ISerializable constructor
        //
        [CLSCompliant(false)]
        protected Optical(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            if (info == null) { throw new ArgumentNullException("info"); }

            // Keys are read in GetObjectData's order. A missing key stops reading at that point
            // through the swallowed SerializationException, so later fields keep their defaults:
            // fiberCode stays SingleMode and the Fresnel values stay 0.
            try
            {
                typicalLaserToOutputLoss     = info.GetDouble("typicalLaserToOutputLoss");
                typicalOutputToApdLoss       = info.GetDouble("typicalOutputToApdLoss");

                internalFiberMinimumLength   = info.GetDouble("internalFiberMinimumLength");

                // Statuses travel as int; the cast back to the enum does not check that the number
                // is a defined member.
                dynamicRangeTestStatus       = (CalibrationStatus) info.GetInt32("dynamicRangeTestStatus");
                linearityTestStatus          = (CalibrationStatus) info.GetInt32("linearityTestStatus");
                measurementTestStatus        = (CalibrationStatus) info.GetInt32("measurementTestStatus");
                lossExactitudeTestStatus     = (CalibrationStatus) info.GetInt32("lossExactitudeTestStatus");
                deadZoneTestStatus           = (CalibrationStatus) info.GetInt32("deadZoneTestStatus");

                overTemperatureTestStatus    = (CalibrationStatus) info.GetInt32("overTemperatureTestStatus");

                fiberCode                    = (FiberCode)         info.GetInt32("fiberCode");

                outputPort                   = info.GetByte("outputPort");

                recoveryTestStatus           = (CalibrationStatus) info.GetInt32("recoveryTestStatus");

                oscillationTestStatus        = (CalibrationStatus) info.GetInt32("oscillationTestStatus");

                // 5.7.1128.0
                refFresnelValue             = info.GetDouble("refFresnelValue");
                refFresnelRelativePosition  = info.GetDouble("refFresnelRelativePosition");
            }
            catch (SerializationException)
            {
                // Do nothing.
            }
        }

        // Optical ISerializable constructor (framework)
        //
        protected Optical(SerializationInfo info, StreamingContext context)
            : this(new SerializationInfoWrapper(info), context)
        {
        }

        // Optical ISerializable.GetObjectData
        //
        [CLSCompliant(false)]
        public override void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            // Base data goes first, and enum fields are written as int to match the GetInt32 reads
            // in the constructor.
            base.GetObjectData(info, context);

            info.AddValue("typicalLaserToOutputLoss",     this.typicalLaserToOutputLoss);
            info.AddValue("typicalOutputToApdLoss",       this.typicalOutputToApdLoss);

            info.AddValue("internalFiberMinimumLength",   this.internalFiberMinimumLength);

            info.AddValue("dynamicRangeTestStatus",       (int) this.dynamicRangeTestStatus);
            info.AddValue("linearityTestStatus",          (int) this.linearityTestStatus);
            info.AddValue("measurementTestStatus",        (int) this.measurementTestStatus);
            info.AddValue("lossExactitudeTestStatus",     (int) this.lossExactitudeTestStatus);
            info.AddValue("deadZoneTestStatus",           (int) this.deadZoneTestStatus);

            info.AddValue("overTemperatureTestStatus",    (int) this.overTemperatureTestStatus);

            info.AddValue("fiberCode",                    (int) this.fiberCode);

            // Written as a byte value, matching the constructor's GetByte read.
            info.AddValue("outputPort",                   this.outputPort);

            info.AddValue("recoveryTestStatus",           (int) this.recoveryTestStatus);

            info.AddValue("oscillationTestStatus",        (int) this.oscillationTestStatus);

            // 5.7.1128.0
            info.AddValue("refFresnelValue",             this.refFresnelValue);
            info.AddValue("refFresnelRelativePosition",  this.refFresnelRelativePosition);
        }

        // Optical ISerializable.GetObjectData (framework)
        //
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Wraps the framework info so both entry points share one implementation.
            GetObjectData(new SerializationInfoWrapper(info), context);
        }

        /// <summary>Gets or sets the typical loss from laser to output port.</summary>
        [Unit(Unit.dB)]
        public double TypicalLaserToOutputLoss
        {
            get { return typicalLaserToOutputLoss; }
            set { typicalLaserToOutputLoss = value; }
        }

        /// <summary>Gets or sets the typical loss from output port to APD.</summary>
        [Unit(Unit.dB)]
        public double TypicalOutputToApdLoss
        {
            get { return typicalOutputToApdLoss; }
            set { typicalOutputToApdLoss = value; }
        }

        /// <summary>Gets or sets the minimum length of the internal fiber.</summary>
        [Unit(Unit.m)]
        public double InternalFiberMinimumLength
        {
            get { return internalFiberMinimumLength; }
            set { internalFiberMinimumLength = value; }
        }

        /// <summary>Gets or sets the calibration status of the dynamic range test.</summary>
        public CalibrationStatus DynamicRangeTestStatus
        {
            get { return dynamicRangeTestStatus; }
            set { dynamicRangeTestStatus = value; }
        }

        /// <summary>Gets or sets the calibration status of the linearity test.</summary>
        public CalibrationStatus LinearityTestStatus
        {
            get { return linearityTestStatus; }
            set { linearityTestStatus = value; }
        }

        /// <summary>Gets or sets the calibration status of the measurements test.</summary>
        public CalibrationStatus MeasurementTestStatus
        {
            get { return measurementTestStatus; }
            set { measurementTestStatus = value; }
        }

        /// <summary>Gets or sets the calibration status of the accuracy test on the loss section.</summary>
        public CalibrationStatus LossExactitudeTestStatus
        {
            get { return lossExactitudeTestStatus; }
            set { lossExactitudeTestStatus = value; }
        }

        /// <summary>Gets or sets the calibration status of the dead zone test.</summary>
        public CalibrationStatus DeadZoneTestStatus
        {
            get { return deadZoneTestStatus; }
            set { deadZoneTestStatus = value; }
        }

        /// <summary>Gets or sets the calibration status of the over temperature test.</summary>
        public CalibrationStatus OverTemperatureTestStatus
        {
            get { return overTemperatureTestStatus; }
            set { overTemperatureTestStatus = value; }
        }

        /// <summary>Gets or sets the fiber code used to determine the instrument configuration.</summary>
        public FiberCode FiberCode
        {
            get { return this.fiberCode; }
            set { this.fiberCode = value; }
        }

        /// <summary>Gets or sets the value that identifies the output port in use on instrument.</summary>
        public byte OutputPort
        {
            get { return outputPort; }
            set { outputPort = value; }
        }

        /// <summary>Gets or sets the calibration status of the recovery test.</summary>
        public CalibrationStatus RecoveryTestStatus
        {
            get { return recoveryTestStatus; }
            set { recoveryTestStatus = value; }
        }

        /// <summary>Gets or sets the calibration status of the oscillation test.</summary>
        public CalibrationStatus OscillationTestStatus
        {
            get { return oscillationTestStatus; }
            set { oscillationTestStatus = value; }
        }

        // RefFresnelValue
        //
        /// <summary>Gets or sets the value of the Fresnel reflection of the connector.</summary>
        [Unit(Unit.dB)]
        public double RefFresnelValue
        {
            get { return refFresnelValue; }
            set { refFresnelValue = value; }
        }

        // RefFresnelRelativePosition
        //
        /// <summary>Gets or sets the measured position of the reference Fresnel peak of the connector.</summary>
        [Unit(Unit.m)]
        public double RefFresnelRelativePosition
        {
            get { return refFresnelRelativePosition; }
            set { refFresnelRelativePosition = value; }
        }

        // Optical.BinaryFormatVersion
        //
        protected internal override byte BinaryFormatVersion
        {
            // The format used for writing. It must equal the highest case in Read and Write; a new
            // field needs a new reader and writer pair and this value raised.
            get { return 6; }
        }

        // Optical.Read
        //
        internal override void Read(EepromBinaryReader reader, byte version)
        {
            // Formats 1 and 2 differ in the number of status bytes (five versus six), so reading
            // with the wrong version shifts internalFiberMinimumLength and everything after it.
            switch (version)
            {
                case 1: ReadVersion1(reader); break;
                case 2: ReadVersion2(reader); break;
                case 3: ReadVersion3(reader); break;
                case 4: ReadVersion4(reader); break;
                case 5: ReadVersion5(reader); break;
                case 6: ReadVersion6(reader); break;
                default:
                    throw new UnknownEepromVersionException(false, this.GetType().FullName, version);
            }
        }

        // Optical.Write
        //
        internal override void Write(EepromBinaryWriter writer, byte version)
        {
            // From version 2 upward, each case writes the layout that Read expects for the same
            // number.
            switch (version)
            {
                case 1:
                case 2: WriteVersion2(writer); break;
                case 3: WriteVersion3(writer); break;
                case 4: WriteVersion4(writer); break;
                case 5: WriteVersion5(writer); break;
                case 6: WriteVersion6(writer); break;
                default:
                    throw new UnknownEepromVersionException(true, this.GetType().FullName, version);
            }
        }

        // Optical.ReadVersion1
        //
        private void ReadVersion1(EepromBinaryReader reader)
        {
            // Format 1: two floats, five status bytes and a float; the over-temperature status is
            // absent, so that field keeps its prior value.
            typicalLaserToOutputLoss   = reader.ReadSingle(ApdGainEpsilon);
            typicalOutputToApdLoss     = reader.ReadSingle(ApdGainEpsilon);
            dynamicRangeTestStatus     = (CalibrationStatus) reader.ReadByte();
            linearityTestStatus        = (CalibrationStatus) reader.ReadByte();
            measurementTestStatus      = (CalibrationStatus) reader.ReadByte();
            lossExactitudeTestStatus   = (CalibrationStatus) reader.ReadByte();
            deadZoneTestStatus         = (CalibrationStatus) reader.ReadByte();
            internalFiberMinimumLength = reader.ReadSingle(ApdGainEpsilon);
        }

        // Optical.ReadVersion2
        //
        private void ReadVersion2(EepromBinaryReader reader)
        {
            // Format 2 inserts the over-temperature status between the loss-exactitude and
            // dead-zone bytes, so its order diverges from format 1 from that byte on.
            typicalLaserToOutputLoss   = reader.ReadSingle(ApdGainEpsilon);
            typicalOutputToApdLoss     = reader.ReadSingle(ApdGainEpsilon);
            dynamicRangeTestStatus     = (CalibrationStatus) reader.ReadByte();
            linearityTestStatus        = (CalibrationStatus) reader.ReadByte();
            measurementTestStatus      = (CalibrationStatus) reader.ReadByte();
            lossExactitudeTestStatus   = (CalibrationStatus) reader.ReadByte();
            overTemperatureTestStatus  = (CalibrationStatus) reader.ReadByte();
            deadZoneTestStatus         = (CalibrationStatus) reader.ReadByte();
            internalFiberMinimumLength = reader.ReadSingle(ApdGainEpsilon);
        }

        // Optical.WriteVersion2
        //
        private void WriteVersion2(EepromBinaryWriter writer)
        {
            // Same order as ReadVersion2; enum values are cast to bytes and doubles are narrowed
            // to floats.
            writer.Write((float) typicalLaserToOutputLoss);
            writer.Write((float) typicalOutputToApdLoss);
            writer.Write((byte)  dynamicRangeTestStatus);
            writer.Write((byte)  linearityTestStatus);
            writer.Write((byte)  measurementTestStatus);
            writer.Write((byte)  lossExactitudeTestStatus);
            writer.Write((byte)  overTemperatureTestStatus);
            writer.Write((byte)  deadZoneTestStatus);
            writer.Write((float) internalFiberMinimumLength);
        }

        // Optical.ReadVersion3
        //
        private void ReadVersion3(EepromBinaryReader reader)
        {
            ReadVersion2(reader);

            // The stored byte is converted through EepromBase.GetFiberCode rather than cast;
            // WriteVersion3 uses GetOtdrDataFiberCode, and the two must stay inverse for fiberCode
            // to round trip.
            fiberCode = EepromBase.GetFiberCode(reader.ReadByte());
        }

        // Optical.WriteVersion3
        //
        private void WriteVersion3(EepromBinaryWriter writer)
        {
            WriteVersion2(writer);

            writer.Write((byte) EepromBase.GetOtdrDataFiberCode(fiberCode));
        }

        // Optical.ReadVersion4
        //
        private void ReadVersion4(EepromBinaryReader reader)
        {
            ReadVersion3(reader);

            // Format 4 appends the output port as one byte after the format 3 data.
            outputPort = reader.ReadByte();
        }

        // Optical.WriteVersion4
        //
        private void WriteVersion4(EepromBinaryWriter writer)
        {
            WriteVersion3(writer);

            writer.Write(outputPort);
        }

        // Optical.ReadVersion5
        //
        private void ReadVersion5(EepromBinaryReader reader)
        {
            ReadVersion4(reader);

            // Format 5 appends the recovery and oscillation statuses, one byte each.
            recoveryTestStatus    = (CalibrationStatus) reader.ReadByte();
            oscillationTestStatus = (CalibrationStatus) reader.ReadByte();
        }

        // Optical.WriteVersion5
        //
        private void WriteVersion5(EepromBinaryWriter writer)
        {
            WriteVersion4(writer);

            writer.Write((byte) recoveryTestStatus);
            writer.Write((byte) oscillationTestStatus);
        }

        // Optical.ReadVersion6
        //
        private void ReadVersion6(EepromBinaryReader reader)
        {
            ReadVersion5(reader);

            // Format 6 appends two 8-byte doubles with no narrowing.
            refFresnelValue            = reader.ReadDouble();
            refFresnelRelativePosition = reader.ReadDouble();
        }

        // Optical.WriteVersion6
        //
        private void WriteVersion6(EepromBinaryWriter writer)
        {
            WriteVersion5(writer);

            // Written at full double precision, matching the ReadDouble calls in ReadVersion6.
            writer.Write(refFresnelValue);
            writer.Write(refFresnelRelativePosition);
        }
    }
}
