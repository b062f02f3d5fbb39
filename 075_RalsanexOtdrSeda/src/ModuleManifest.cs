/*
 * Describes a CD/PMD measurement module and converts it to and from the additional-information
 * bytes of its identification EEPROM. FillManifest reads a version byte, the casing code, model
 * number, hardware and power bytes, development phase, measurement flags, laser and MEMS counts,
 * connector and fiber codes, and a product number from the final two bytes. It then calls
 * FillModuleName, which derives ModelName and Name from those fields. GetBytes writes the same
 * fields back in the same order into a new EEPROM image. The six fields added here also pass
 * through the serialization constructor and GetObjectData under matching string keys.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
using System.Security.Permissions;

using Ralsanex.Kernos;
using Ralsanex.Kernos.Platform;
using Ralsanex.Kernos.Platform.Detection;
using Ralsanex.Kernos.IO.RalleLix;
using Ralsanex.Kernos.Optical;


namespace Ralsanex.Otdr.Seda
{
    /// <summary>
    ///     Provides access to characteristics of a CD/PMD module.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    [Guid("D4395A0B-DDF0-4842-ABB4-D420255FD494")]
    public class ModuleManifest
        : Ralsanex.Kernos.Platform.Detection.ModuleManifest
    {
        #region Fields

        private bool cdMeasure;
        private bool pmdMeasure;
        /// <summary>
        /// When filled from an EEPROM, only the low four bits of the stored byte are kept, so this
        /// count ranges from 0 to 15.
        /// </summary>
        private int numberOfLasers;
        private int numberOfMems;
        private ConnectorType connectorType;
        private FiberCode fiberCode;

        #endregion

        #region Construction

        /// <summary>
        ///     Initializes a new instance of the <see cref="ModuleManifest"/> class with serialized data.
        /// </summary>
        protected ModuleManifest(SerializationInfo info, StreamingContext context)
            : this(new SerializationInfoWrapper(info), context)
        {
        }

        /// <summary>
        ///     Populates a <see cref="SerializationInfo"/> with the data needed to serialize the target object.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter=true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Wraps the runtime's SerializationInfo so that the ISerializationInfo overload writes
            // the data, keeping both serialization paths on one set of keys.
            this.GetObjectData(new SerializationInfoWrapper(info), context);
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="ModuleManifest"/> class.
        /// </summary>
        public ModuleManifest()
        {
            // Defaults for a manifest built in code. FillManifest later overwrites Casing with the
            // value read from the EEPROM.
            this.Casing = ModuleCasing.IQ200;
            this.ConnectorPosition = 0;
            this.SlotCount = 1;
            this.Remotable = true;
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="ModuleManifest"/> class with serialized data.
        /// </summary>
        [CLSCompliant(false)]
        protected ModuleManifest(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // These keys must match those written in GetObjectData. The two enums are rebuilt from
            // the int values stored there.
            this.cdMeasure = info.GetBoolean ("cdMeasure");
            this.pmdMeasure = info.GetBoolean ("pmdMeasure");
            this.numberOfLasers = info.GetInt32 ("numberOfLasers");
            this.numberOfMems = info.GetInt32 ("numberOfMems");
            this.connectorType = (ConnectorType) info.GetInt32 ("connectorType");
            this.fiberCode = (FiberCode) info.GetInt32 ("fiberCode");
        }

       /// <summary>
        ///     Populates an <see cref="ISerializationInfo"/> with the data needed to serialize the target object.
        /// </summary>
        [CLSCompliant (false)]
        public override void GetObjectData (ISerializationInfo info, StreamingContext context)
        {
            // The base fields are written first, followed by this class's six fields under keys
            // that the serialization constructor reads back.
            base.GetObjectData (info, context);

            info.AddValue ("cdMeasure", this.cdMeasure);
            info.AddValue ("pmdMeasure", this.pmdMeasure);
            info.AddValue ("numberOfLasers", this.numberOfLasers);
            info.AddValue ("numberOfMems", this.numberOfMems);
            info.AddValue ("connectorType", (int) this.connectorType);
            info.AddValue ("fiberCode", (int) this.fiberCode);
        }

        /// <summary>
        ///     Creates a deep copy of this module.
        /// </summary>
        protected override void CloneReferenceMembers()
        {
            // Only the base members are cloned here. No field added by this class is copied
            // separately.
            base.CloneReferenceMembers ();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether CD measurement is supported.
        /// </summary>
        public bool CDMeasure
        {
            get { return this.cdMeasure; }
            set { this.cdMeasure = value; }
        }
        /// <summary>
        /// Gets or sets a value indicating whether PMD measurement is supported.
        /// </summary>
        public bool PmdMeasure
        {
            get { return this.pmdMeasure; }
            set { this.pmdMeasure = value; }
        }
        /// <summary>
        /// Gets or sets the number of lasers.
        /// </summary>
        public int NumberOfLasers
        {
            get { return this.numberOfLasers; }
            set { this.numberOfLasers = value; }
        }
        /// <summary>
        /// Gets or sets the number of MEMS.
        /// </summary>
        public int NumberOfMems
        {
            get { return this.numberOfMems; }
            set { this.numberOfMems = value; }
        }
        /// <summary>
        /// Gets or sets the type of connector.
        /// </summary>
        public ConnectorType ConnectorType
        {
            get { return this.connectorType; }
            set { this.connectorType = value; }
        }
        /// <summary>
        /// Gets or sets the fiber code.
        /// </summary>
        public FiberCode FiberCode
        {
            get { return this.fiberCode; }
            set { this.fiberCode = value; }
        }

        /// <summary>
        /// Builds an identification EEPROM image from this manifest. The layout matches the one
        /// FillManifest reads: version at offset 0, casing at 1, model number big-endian at 2 and
        /// 3, then the remaining fields in order, and the product number in the last two bytes.
        /// </summary>
        public byte[] GetBytes ()
        {
            IdentificationEeprom moduleEeprom = new IdentificationEeprom ();

            moduleEeprom.Id = this.Id;
            // The EEPROM version is always written as 1.0, whatever version the module was read
            // with.
            moduleEeprom.Version = new Version (1, 0);
            moduleEeprom.SerialNumber = this.SerialNumber;

            // The stream wraps the AdditionalInformation array, so each write lands in that array,
            // and its length bounds how much can be written.
            using (MemoryStream stream = new MemoryStream (
                moduleEeprom.AdditionalInformation))
            {
                // No strings are written, so the ASCII encoding does not affect the output.
                BinaryWriter writer = new BinaryWriter (stream, Encoding.ASCII);

                // Write version number

                byte manifestVersion = 1;

                writer.Write (manifestVersion);

                byte casingCode;

                // Casing codes 0 through 4 mirror the mapping in FillManifest, so these casings
                // round-trip.
                switch (this.Casing)
                {
                    case Kernos.Platform.Detection.ModuleCasing.AXS250:
                        casingCode = 0;
                        break;

                    case Kernos.Platform.Detection.ModuleCasing.AXS500:
                        casingCode = 1;
                        break;

                    case Kernos.Platform.Detection.ModuleCasing.IQ200:
                        casingCode = 2;
                        break;

                    case Kernos.Platform.Detection.ModuleCasing.IQS500:
                        casingCode = 3;
                        break;

                    case Kernos.Platform.Detection.ModuleCasing.FTB400:
                        casingCode = 4;
                        break;

                    // Any other casing, including Unknown, is written as 2 and reads back as
                    // IQ200.
                    default:
                        casingCode = 2;
                        break;
                }

                writer.Write (casingCode);

                // High byte first. For example, a model number of 0x0102 is written as 0x01 then
                // 0x02.
                writer.Write ((byte) (this.ModelNumber >> 8));
                writer.Write ((byte) this.ModelNumber);
                writer.Write (this.HardwareVersion);
                writer.Write (this.NumberOfSlotAndConnectorPositionByte);
                writer.Write (this.RequiredInitialPowerByte);
                writer.Write ((byte) this.DevelopmentPhase);

                // Bit 0 marks PMD and bit 1 marks CD, so a module with both is written as 3.
                byte measurements = 0;

                if (this.pmdMeasure)
                    measurements = (byte)(measurements | 1);
                if (this.cdMeasure)
                    measurements = (byte)(measurements | 2);

                writer.Write (measurements);

                // The counts and codes are truncated to one byte each.
                writer.Write ((byte) this.numberOfLasers);
                writer.Write ((byte) this.numberOfMems);
                writer.Write ((byte) this.connectorType);

                writer.Write ((byte) this.fiberCode);

                // Moves to the last two bytes of the array. Any bytes between the fiber code and
                // this position keep their prior contents.
                stream.Seek (-2, SeekOrigin.End);

                writer.Write ((byte)(this.NonStandardProductNumber >> 8));
                writer.Write ((byte) this.NonStandardProductNumber);
            }

            // The returned image includes the AdditionalInformation bytes written above through
            // the stream.
            return moduleEeprom.GetBytes ();
        }

        /// <summary>
        /// Loads this manifest from the EEPROM's additional-information bytes, reading fields in
        /// the order GetBytes writes them. The array must hold at least every byte read here, or
        /// the reader runs past its end.
        /// </summary>
        internal void FillManifest (IdentificationEeprom moduleEeprom)
        {
            using (MemoryStream stream = new MemoryStream (
                moduleEeprom.AdditionalInformation))
            {
                BinaryReader reader = new BinaryReader (stream, Encoding.ASCII);

                // Read version number (unused).

                reader.ReadByte ();

                // Codes 0 through 4 map to known casings, and any other value becomes Unknown.
                byte casingCode = reader.ReadByte ();

                switch (casingCode)
                {
                    case 0:
                        this.Casing = Kernos.Platform.Detection.ModuleCasing.AXS250;
                        break;

                    case 1:
                        this.Casing = Kernos.Platform.Detection.ModuleCasing.AXS500;
                        break;

                    case 2:
                        this.Casing = Kernos.Platform.Detection.ModuleCasing.IQ200;
                        break;

                    case 3:
                        this.Casing = Kernos.Platform.Detection.ModuleCasing.IQS500;
                        break;

                    case 4:
                        this.Casing = Kernos.Platform.Detection.ModuleCasing.FTB400;
                        break;

                    default:
                        this.Casing = Kernos.Platform.Detection.ModuleCasing.Unknown;
                        break;
                }

                // Two bytes, high byte first. For example, 0x01 followed by 0x02 gives 258.
                this.ModelNumber = (reader.ReadByte () << 8) | reader.ReadByte ();
                this.HardwareVersion = reader.ReadByte ();
                this.NumberOfSlotAndConnectorPositionByte = reader.ReadByte ();
                this.RequiredInitialPowerByte = reader.ReadByte ();
                this.DevelopmentPhase = (DevelopmentPhase) reader.ReadByte ();

                byte measurements = reader.ReadByte ();

                // Bit 0 sets PMD and bit 1 sets CD. For example, 3 enables both and 2 enables only
                // CD.
                this.pmdMeasure = (measurements & 1) == 1;
                this.cdMeasure = (measurements & 2) == 2;

                byte nbOfLasers = reader.ReadByte ();

                // The upper four bits are discarded, so a stored 0x23 reads as 3 lasers.
                this.numberOfLasers = nbOfLasers & 0x0F;

                byte nbOfMems = reader.ReadByte ();

                this.numberOfMems = nbOfMems & 0x0F;
                this.connectorType = (ConnectorType) reader.ReadByte ();
                this.fiberCode = (FiberCode) reader.ReadByte ();

                // The product number is always taken from the final two bytes, wherever the fields
                // above ended.
                stream.Seek (-2, SeekOrigin.End);

                this.NonStandardProductNumber = (reader.ReadByte () << 8) | reader.ReadByte ();
            }

            // This runs last because the names depend on Casing, the measurement flags and the
            // connector type read above.
            this.FillModuleName ();
        }

        /// <summary>
        /// Builds ModelName from a casing prefix, "5700", a measurement suffix and a connector
        /// suffix. It then sets Name from a resource chosen by the measurement flags. For example,
        /// casing IQ200 with CD, PMD and an Apc connector gives "FTB-5700-CD-PMD-EA-EUI".
        /// </summary>
        internal void FillModuleName ()
        {
            StringBuilder builder = new StringBuilder ();

            // IQS500, Unknown and any other casing get no prefix, so ModelName then starts with
            // "5700".
            switch (this.Casing)
            {
                case Kernos.Platform.Detection.ModuleCasing.IQ200:
                    builder.Append ("FTB-");
                    break;

                case Kernos.Platform.Detection.ModuleCasing.AXS250:
                    builder.Append ("IQ-");
                    break;

                case Kernos.Platform.Detection.ModuleCasing.AXS500:
                    builder.Append ("IQS-");
                    break;

                case Kernos.Platform.Detection.ModuleCasing.FTB400:
                    builder.Append ("AXS-");
                    break;
            }

            builder.Append ("5700");

            if (this.cdMeasure && this.pmdMeasure)
                builder.Append ("-CD-PMD");
            else if (this.cdMeasure)
                builder.Append ("-CD");
            else if (this.pmdMeasure)
                builder.Append ("-PMD");

            // Connector types other than Upc and Apc add no suffix.
            switch (this.connectorType)
            {
                case ConnectorType.Upc:
                    builder.Append ("-EI-EUI");
                    break;

                case ConnectorType.Apc:
                    builder.Append ("-EA-EUI");
                    break;
            }

            this.ModelName = builder.ToString ();

            // Clears the builder so it can be reused for the display name.
            builder.Length = 0;

            // Falls back to "SEDA" when neither measurement is supported.
            if (this.cdMeasure && this.pmdMeasure)
                builder.Append (Properties.Resources.CDPmdModuleName);
            else if (this.cdMeasure)
                builder.Append (Properties.Resources.CDModuleName);
            else if (this.pmdMeasure)
                builder.Append (Properties.Resources.PmdModuleName);
            else
                builder.Append ("SEDA");

            this.Name = builder.ToString ();
        }

        #endregion
    }
}
