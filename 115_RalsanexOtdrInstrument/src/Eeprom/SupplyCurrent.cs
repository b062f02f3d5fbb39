using System;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;
using System.Security.Permissions;
using System.ComponentModel;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.Instrument.Eeprom
{
    /// <summary>
    /// Class SupplyCurrent.
    /// Implements the <see cref="Ralsanex.Otdr.Instrument.Eeprom.EepromBase" />
    /// Implements the <see cref="System.Runtime.Serialization.ISerializable" />
    /// </summary>
    /// <seealso cref="Ralsanex.Otdr.Instrument.Eeprom.EepromBase" />
    /// <seealso cref="System.Runtime.Serialization.ISerializable" />
    [Serializable]
    [EepromGuid("{83AD3653-7827-4B55-9CAA-DD242F97AE98}")]
    public class SupplyCurrent : EepromBase, ISerializable
    {
        private double current12P;
        private double current12N;
        private double current5;
        private double current3;
        private TimeSpan powerUpDelay;
        private TimeSpan powerDownDelay;

        /// <summary>
        /// Initializes a new instance of the <see cref="SupplyCurrent"/> class.
        /// </summary>
        public SupplyCurrent()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SupplyCurrent" /> class.
        /// </summary>
        /// <param name="info">The information.</param>
        /// <param name="context">The context.</param>
        /// <exception cref="ArgumentNullException">info</exception>
        [CLSCompliant(false)]
        protected SupplyCurrent(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // A missing field ends the reads early. The fields already read are kept, and the rest
            // stay at their defaults, zero or TimeSpan.Zero.
            try
            {
                current12P = info.GetDouble("current12P");
                current12N = info.GetDouble("current12N");
                current5 = info.GetDouble("current5");
                current3 = info.GetDouble("current3");
                powerUpDelay = (TimeSpan)info.GetValue("powerUpDelay", typeof(TimeSpan));
                powerDownDelay = (TimeSpan)info.GetValue("powerDownDelay", typeof(TimeSpan));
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
            // The base data is written first; the constructor reads it first through base(info,
            // context), so the order has to match.
            base.GetObjectData(info, context);

            // These names are converted to XML elements such as "Current12P", and the constructor
            // must read them in this same order.
            info.AddValue("current12P", current12P);
            info.AddValue("current12N", current12N);
            info.AddValue("current5", current5);
            info.AddValue("current3", current3);
            info.AddValue("powerUpDelay", powerUpDelay);
            info.AddValue("powerDownDelay", powerDownDelay);
        }

        /// <summary>
        /// Gets or sets the current12 p.
        /// </summary>
        /// <value>The current12 p.</value>
        [Unit(Unit.A)]
        public double Current12P
        {
            get
            {
                return current12P;
            }
            set
            {
                current12P = value;
            }
        }

        /// <summary>
        /// Gets or sets the current12 n.
        /// </summary>
        /// <value>The current12 n.</value>
        [Unit(Unit.A)]
        public double Current12N
        {
            get
            {
                return current12N;
            }
            set
            {
                current12N = value;
            }
        }

        /// <summary>
        /// Gets or sets the current5.
        /// </summary>
        /// <value>The current5.</value>
        [Unit(Unit.A)]
        public double Current5
        {
            get
            {
                return current5;
            }
            set
            {
                current5 = value;
            }
        }

        /// <summary>
        /// Gets or sets the current3.
        /// </summary>
        /// <value>The current3.</value>
        [Unit(Unit.A)]
        public double Current3
        {
            get
            {
                return current3;
            }
            set
            {
                current3 = value;
            }
        }

        /// <summary>
        /// Gets or sets the power up delay.
        /// </summary>
        /// <value>The power up delay.</value>
        [XmlIgnore]
        public TimeSpan PowerUpDelay
        {
            get
            {
                return powerUpDelay;
            }
            set
            {
                powerUpDelay = value;
            }
        }

        /// <summary>
        /// Gets the XML power up delay.
        /// </summary>
        /// <value>The XML power up delay.</value>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlElement("PowerUpDelay", DataType = "duration")]
        public string XmlPowerUpDelay
        {
            get
            {
                // XmlConvert writes an xs:duration string, for example PT1.5S.
                return XmlConvert.ToString(powerUpDelay);
            }
            set
            {
                powerUpDelay = XmlConvert.ToTimeSpan(value);
            }
        }

        /// <summary>
        /// Gets or sets the power down delay.
        /// </summary>
        /// <value>The power down delay.</value>
        [XmlIgnore]
        public TimeSpan PowerDownDelay
        {
            get
            {
                return powerDownDelay;
            }
            set
            {
                powerDownDelay = value;
            }
        }

        /// <summary>
        /// Gets the XML power down delay.
        /// </summary>
        /// <value>The XML power down delay.</value>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlElement("PowerDownDelay", DataType = "duration")]
        public string XmlPowerDownDelay
        {
            get
            {
                return XmlConvert.ToString(powerDownDelay);
            }
            set
            {
                powerDownDelay = XmlConvert.ToTimeSpan(value);
            }
        }

        internal SupplyCurrent(EepromBinaryReader reader)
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
            // The number returned here is passed to Write as the version, so raising it requires a
            // matching case in both Read and Write.
            get { return 1; }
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
                default:
                    throw new UnknownEepromVersionException(true, this.GetType().FullName, version);
            }
        }

        #endregion

        private void ReadVersion1(EepromBinaryReader reader)
        {
            // The second argument is a rounding epsilon for ReadSingle: 1e-6 A for currents and
            // 1e-4 s for delays.
            current12P = reader.ReadSingle(0.000001d);
            current12N = reader.ReadSingle(0.000001d);
            current5 = reader.ReadSingle(0.000001d);
            current3 = reader.ReadSingle(0.000001d);
            double tempDouble = reader.ReadSingle(0.0001d);
            powerUpDelay = TimeSpan.FromSeconds(tempDouble);
            tempDouble = reader.ReadSingle(0.0001d);
            powerDownDelay = TimeSpan.FromSeconds(tempDouble);
        }

        private void WriteVersion1(EepromBinaryWriter writer)
        {
            // Currents are stored as float, so roughly 7 significant digits survive the binary
            // image.
            writer.Write((float)current12P);
            writer.Write((float)current12N);
            writer.Write((float)current5);
            writer.Write((float)current3);
            // Delays are stored as float seconds; FromSeconds on reading rounds them to the
            // nearest millisecond.
            writer.Write((float)powerUpDelay.TotalSeconds);
            writer.Write((float)powerDownDelay.TotalSeconds);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SupplyCurrent" /> class.
        /// </summary>
        /// <param name="info">The information.</param>
        /// <param name="context">The context.</param>
        protected SupplyCurrent(SerializationInfo info, StreamingContext context)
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
            // Both the standard formatter path and the Kernos path go through the same
            // GetObjectData, so they write identical fields.
            GetObjectData(new SerializationInfoWrapper(info), context);
        }

    }
}
