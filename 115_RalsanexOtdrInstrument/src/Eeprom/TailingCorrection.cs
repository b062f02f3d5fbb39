using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Security.Permissions;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.Instrument.Eeprom
{
    /// <summary>
    /// Class TailingCorrection.
    /// Implements the <see cref="Ralsanex.Otdr.Instrument.Eeprom.EepromBase" />
    /// Implements the <see cref="System.Runtime.Serialization.ISerializable" />
    /// </summary>
    /// <seealso cref="Ralsanex.Otdr.Instrument.Eeprom.EepromBase" />
    /// <seealso cref="System.Runtime.Serialization.ISerializable" />
    [Serializable]
    [EepromGuid("{B4023CFE-5EC0-466D-97B1-A86ED37B2694}")]
    public class TailingCorrection : EepromBase, ISerializable
    {
        private double enableFromPulseWidth;

        /// <summary>
        /// Initializes a new instance of the <see cref="TailingCorrection"/> class.
        /// </summary>
        public TailingCorrection()
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TailingCorrection" /> class.
        /// </summary>
        /// <param name="info">The information.</param>
        /// <param name="context">The context.</param>
        /// <exception cref="ArgumentNullException">info</exception>
        [CLSCompliant(false)]
        protected TailingCorrection(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // A missing value leaves the field at 0.
            try
            {
                enableFromPulseWidth = info.GetDouble("enableFromPulseWidth");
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
            // The base data is written first, so the constructor's base call reads it first and
            // the order matches.
            info.AddValue("enableFromPulseWidth", enableFromPulseWidth);
        }

        /// <summary>
        /// Gets or sets the enable from pulse width.
        /// </summary>
        /// <value>The enable from pulse width.</value>
        [Unit(Unit.m)]
        public double EnableFromPulseWidth
        {
            get
            {
                return enableFromPulseWidth;
            }
            set
            {
                enableFromPulseWidth = value;
            }
        }

        internal TailingCorrection(EepromBinaryReader reader)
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
            // There is only one layout so far; any other version byte throws
            // UnknownEepromVersionException.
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
            // The value is rounded using PulseEpsilon from EepromBase.
            enableFromPulseWidth = reader.ReadSingle(EepromBase.PulseEpsilon);
        }

        private void WriteVersion1(EepromBinaryWriter writer)
        {
            // The value is narrowed to float, so about 7 significant digits are kept.
            writer.Write((float)enableFromPulseWidth);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TailingCorrection" /> class.
        /// </summary>
        /// <param name="info">The information.</param>
        /// <param name="context">The context.</param>
        protected TailingCorrection(SerializationInfo info, StreamingContext context)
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
            // This shares one field list with the Kernos path.
            GetObjectData(new SerializationInfoWrapper(info), context);
        }

    }
}
