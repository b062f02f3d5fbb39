using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Security.Permissions;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.Instrument.Eeprom
{
    /// <summary>
    /// Class TemperatureCalibration.
    /// Implements the <see cref="Ralsanex.Otdr.Instrument.Eeprom.EepromBase" />
    /// Implements the <see cref="System.Runtime.Serialization.ISerializable" />
    /// </summary>
    /// <seealso cref="Ralsanex.Otdr.Instrument.Eeprom.EepromBase" />
    /// <seealso cref="System.Runtime.Serialization.ISerializable" />
    [Serializable]
    [EepromGuid("{AA3AFCFC-25B7-45F2-A148-A50CE1EC00D6}")]
    [EepromField("temperature", AlternativeName = "RealTemperature", OldName = "Temperature")]
    public class TemperatureCalibration : EepromBase, ISerializable
    {
        private int vapdDacCode;
        private double temperature;

        /// <summary>
        /// Initializes a new instance of the <see cref="TemperatureCalibration"/> class.
        /// </summary>
        public TemperatureCalibration()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TemperatureCalibration" /> class.
        /// </summary>
        /// <param name="info">The information.</param>
        /// <param name="context">The context.</param>
        /// <exception cref="ArgumentNullException">info</exception>
        [CLSCompliant(false)]
        protected TemperatureCalibration(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // If vapdDacCode is missing, temperature is not read either and both stay 0.
            try
            {
                vapdDacCode = info.GetInt32("vapdDacCode");
                // This read goes through the remapping in the class attribute.
                temperature = info.GetDouble("temperature");
            }
            catch (SerializationException)
            {

            }
        }

        /// <summary>
        /// Gets the object data.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        [CLSCompliant(false)]
        public override void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("vapdDacCode", vapdDacCode);
            info.AddValue("temperature", temperature);
        }

        /// <summary>
        /// Gets or sets the vapd dac code.
        /// </summary>
        /// <value>The vapd dac code.</value>
        public int VapdDacCode
        {
            get
            {
                return vapdDacCode;
            }
            set
            {
                vapdDacCode = value;
            }
        }

        /// <summary>
        /// Gets or sets the temperature.
        /// </summary>
        /// <value>The temperature.</value>
        [Unit(Unit.C)]
        public double Temperature
        {
            get
            {
                return temperature;
            }
            set
            {
                temperature = value;
            }
        }

        internal TemperatureCalibration(EepromBinaryReader reader)
            : base(reader)
        {
        }

        #region EepromBase child required implementation

        /// <summary>
        /// Gets the binary format version.
        /// The derived class should implement this to specify the EEPROM data structure version.
        /// </summary>
        /// <value>
        /// The binary format version.
        /// </value>
        protected internal override byte BinaryFormatVersion
        {
            // Version 2 stores temperature as a float; version 1 can still be read and written.
            get { return 2; }
        }

        /// <summary>
        /// Reads binary data from a EEPROM serial.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="version">The version.</param>
        /// <exception cref="Ralsanex.Otdr.Instrument.Eeprom.UnknownEepromVersionException"></exception>
        internal override void Read(EepromBinaryReader reader, byte version)
        {
            switch (version)
            {
                case 1:
                    ReadVersion1(reader);
                    break;
                case 2:
                    ReadVersion2(reader);
                    break;
                default:
                    throw new UnknownEepromVersionException(false, this.GetType().FullName, version);
            }
        }

        /// <summary>
        /// Writes binary data to a EEPROM serial.
        /// </summary>
        /// <param name="writer">The writer.</param>
        /// <param name="version">The version.</param>
        /// <exception cref="Ralsanex.Otdr.Instrument.Eeprom.UnknownEepromVersionException"></exception>
        internal override void Write(EepromBinaryWriter writer, byte version)
        {
            switch (version)
            {
                case 1:
                    WriteVersion1(writer);
                    break;
                case 2:
                    WriteVersion2(writer);
                    break;
                default:
                    throw new UnknownEepromVersionException(true, this.GetType().FullName, version);
            }
        }

        #endregion

        private void ReadVersion1(EepromBinaryReader reader)
        {
            // The value is stored as 16 bits, so only 0 to 65535 survive a round trip.
            vapdDacCode = reader.ReadUInt16();
            sbyte tempSByte = reader.ReadSByte();
            // Version 1 stores whole degrees from -128 to 127.
            temperature = tempSByte;
        }

        private void WriteVersion1(EepromBinaryWriter writer)
        {
            // Negative or too large codes wrap around, for example -1 becomes 65535.
            writer.Write(unchecked((ushort)vapdDacCode));
            sbyte tempSByte;
            // This rounds half away from zero: 20.5 gives 21 and -20.5 gives -21. A value outside
            // -128 to 127 is cast without a range check and wraps, because this code does not use
            // checked arithmetic.
            if (temperature < 0)
            {
                tempSByte = (sbyte)(temperature - 0.5);
            }
            else
            {
                tempSByte = (sbyte)(temperature + 0.5);
            }

            writer.Write(tempSByte);
        }

        private void ReadVersion2(EepromBinaryReader reader)
        {
            vapdDacCode = reader.ReadUInt16();
            // The value is read with an epsilon of 1e-6 degrees.
            temperature = reader.ReadSingle(0.000001d);
        }

        private void WriteVersion2(EepromBinaryWriter writer)
        {
            // Only the temperature format differs from version 1; the DAC code is written the same
            // way.
            writer.Write(unchecked((ushort)vapdDacCode));
            writer.Write((float)temperature);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TemperatureCalibration" /> class.
        /// </summary>
        /// <param name="info">The information.</param>
        /// <param name="context">The context.</param>
        protected TemperatureCalibration(SerializationInfo info, StreamingContext context)
            : this(new SerializationInfoWrapper(info), context)
        {
        }

        /// <summary>
        /// Gets the object data.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        [SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            GetObjectData(new SerializationInfoWrapper(info), context);
        }

    }
}
