namespace Ralsanex.Seda.Detection
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using Ralsanex.Kernos;
    using Ralsanex.Kernos.Optical;
    using Ralsanex.Kernos.Platform;
    using Ralsanex.Kernos.Platform.Detection;
    using Ralsanex.Seda;

    /// <summary>
    /// This class contains information about a Seda Module and is used
    /// to configure the Seda Module in different kinds of Platform.
    /// </summary>
    [Serializable]
    [XmlType("SedaModuleManifest")]
    public class ModuleManifest : Ralsanex.Kernos.Platform.Detection.ModuleManifest
    {
        #region Members

        /// <summary>
        /// Excluded from binary serialization and from GetObjectData, so after deserialization it
        /// is false and GetBytes then writes the Seda option as activated.
        /// </summary>
        [NonSerialized]
        bool sedaSoftwareOptionNotValid;
        LaserManifestCollection lasers;
        ModuleFamily moduleFamily;
        [System.Runtime.Serialization.OptionalField] bool sedaRemoved;
        /// <summary>
        /// -1 means no slot has been assigned; it is kept by GetObjectData and restored by the
        /// serialization constructor.
        /// </summary>
        [System.Runtime.Serialization.OptionalField] int slotNumber = -1; // only available for FTB-3920 and FTB-3929 platform

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of <see cref="ModuleManifest"/> class.
        /// </summary>
        public ModuleManifest()
            : base()
        {
            // A new manifest starts as a Seda casing with one slot and an empty laser list, so the
            // laser queries work before any chip data is read.
            Casing = ModuleCasing.Seda; // Seda can be installed in every Platform
            ConnectorPosition = 0; // Defines ConnectorPosition as undefined (e.g. Seda)
            SlotCount = 1;

            // Lasers is never null after construction, and its setter rejects null, so the query
            // properties can enumerate it without a check.
            lasers = new LaserManifestCollection();
        }

        /// <summary>
        /// Initializes a new instance of <see cref="ModuleManifest"/> class
        /// with the specified serialization information and streaming context.
        /// </summary>
        /// <param name="info">
        /// The serialization information that contains
        /// a serialized <see cref="ModuleManifest"/> class object.
        /// </param>
        /// <param name="context">
        /// The streaming context containing serialization settings.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="info"/> is null reference.
        /// </exception>
        [CLSCompliant(false)]
        [DebuggerNonUserCode()]
        protected ModuleManifest(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            if (info == null)
                throw new ArgumentNullException(nameof(info));
            // The fields are read in the order they were added. If an older stream lacks one, the
            // exception leaves that field and every field after it at its default.
            try
            {
                lasers = (LaserManifestCollection)info.GetValue(nameof(lasers), typeof(LaserManifestCollection));
                // The family is stored as an int, so an unknown value still comes back as a cast
                // enum and does not fail.
                moduleFamily = (ModuleFamily)info.GetInt32(nameof(moduleFamily));
                slotNumber = info.GetInt32(nameof(slotNumber));
                sedaRemoved = info.GetBoolean(nameof(sedaRemoved));
            }
            catch (System.Runtime.Serialization.SerializationException)
            {
                // migration:
                // this manifest version is not good for deserialization
                // but will be updated later
            }
            if (lasers == null)
                lasers = new LaserManifestCollection();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Populates a serialization information with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">
        /// The serialization information that contains
        /// a serialized <see cref="ModuleManifest"/> class object.
        /// </param>
        /// <param name="context">
        /// The streaming context containing serialization settings.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="info"/> is null reference.
        /// </exception>
        [CLSCompliant(false)]
        public override void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException(nameof(info));
            // Base data is written first. The keys must match the names read in the serialization
            // constructor.
            base.GetObjectData(info, context);
            info.AddValue(nameof(lasers), lasers);
            info.AddValue(nameof(moduleFamily), (int)moduleFamily);
            info.AddValue(nameof(slotNumber), slotNumber);
            info.AddValue(nameof(sedaRemoved), sedaRemoved);
        }

        /// <inheritdoc cref="ModuleManifest.CloneReferenceMembers"/>
        protected override void CloneReferenceMembers()
        {
            base.CloneReferenceMembers();
            if (lasers != null)
            {
                // The collection is cloned so a cloned manifest does not share its laser list with
                // the source.
                lasers = (LaserManifestCollection)lasers.Clone();
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the laser(s) manifests carried by this module.
        /// </summary>
        /// <value>The laser manifests.</value>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="value"/> is null reference (Nothing in Visual Basic).
        /// </exception>
        public LaserManifestCollection Lasers
        {
            get { return lasers; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException();
                lasers = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether at least one laser is tunable.
        /// </summary>
        /// <value>
        /// <b>True</b> if at least one laser is tunable; otherwise,
        /// <b>false</b>.
        /// </value>
        public bool IsTunable
        {
            get
            {
                // Each of these queries returns false for an empty laser list, and true as soon as
                // any one laser matches.
                foreach (LaserManifest laser in lasers)
                {
                    if (laser.Tunable)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether at least
        /// one laser has a specific channel number.
        /// </summary>
        public bool IsChannel
        {
            get
            {
                foreach (LaserManifest laser in lasers)
                {
                    if (laser.Channel)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Indicates whether the fiber code is single-mode
        /// </summary>
        public bool IsSinglemode
        {
            get
            {
                foreach (LaserManifest laser in lasers)
                {
                    switch (laser.FiberCode)
                    {
                        case FiberCode.SMA:
                        case FiberCode.SMB:
                            return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Gets whether the current module is a CWDM module based
        /// on the lasers information (having Tunable = False and Channel = True).
        /// </summary>
        /// <value>
        /// <b>True</b> if this module is a CWDM one; <b>false</b> otherwise.
        /// </value>
        public bool IsCwdm
        {
            get
            {
                foreach (LaserManifest laser in this.lasers)
                {
                    // A module that has one CWDM laser and one DWDM laser reports true for both
                    // IsCwdm and IsDwdm.
                    if(!laser.Tunable && laser.Channel)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Gets whether the current module is a DWDM module based
        /// on the lasers information (having Tunable = True and Channel = False).
        /// </summary>
        /// <value>
        /// <b>True</b> if this module is a DWDM one; <b>false</b> otherwise.
        /// </value>
        public bool IsDwdm
        {
            get
            {
                foreach (LaserManifest laser in lasers)
                {
                    if (laser.Tunable && !laser.Channel)
                        return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Indicates whether a specific wavelength is present on this module.
        /// </summary>
        /// <param name="nominalWavelength">Nominal wavelength to look for (value is expressed in Nanometer).</param>
        /// <returns><b>true</b> if found; <b>false</b> otherwise.</returns>
        public bool IsWavelengthPresent(int nominalWavelength)
        {
            foreach (LaserManifest laser in lasers)
            {
                if (laser.NominalWavelength == nominalWavelength)
                {
                    return true;
                }
            }
            return false;
        }

        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0} Name:{1} {2} S/N:{3}", this.Address, this.ModelName, this.Name, this.SerialNumber);
        }

        /// <summary>
        /// Gets or sets the module family of this module.
        /// </summary>
        /// <value>Defines the family this module belongs to. Used to identify Seda-CD and Seda-SO modules.</value>
        public ModuleFamily ModuleFamily
        {
            get { return moduleFamily; }
            set { moduleFamily = value; }
        }

        /// <summary>
        /// Gets or sets the slot number occupied by this
        /// <see cref="ModuleManifest"/> in its parent <see cref="PlatformDescriptor"/>
        /// </summary>
        /// <remarks>
        /// For <see cref="PlatformDescription.Ftb392CD"/> and
        /// <see cref="PlatformDescription.Ftb392CDA"/> platforms only.
        /// </remarks>
        public int SlotNumber
        {
            get { return slotNumber; }
            set { slotNumber = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Sedaboard is removed from the original module.
        /// </summary>
        /// <value><b>True</b> if the Sedaboard is removed from the original module;</value>
        public bool SedaRemoved
        {
            get { return sedaRemoved; }
            set { sedaRemoved = value; }
        }

        /// <summary>
        /// Gets the number of output ports.
        /// </summary>
        public int NumberOfOutputPorts
        {
            get
            {
                // This counts distinct port numbers. For example, lasers on ports 0, 1 and 1 give
                // a count of 2, and no lasers give 0.
                List<int> ports = new List<int>(2);
                foreach (LaserManifest laserManifest in lasers)
                {
                    if (!ports.Contains(laserManifest.OutputPortNumber))
                    {
                        ports.Add(laserManifest.OutputPortNumber);
                    }
                }
                return ports.Count;
            }
        }

        public byte[] GetBytes()
        {
            return this.GetBytes(null);
        }

        /// <summary>
        /// Builds the 128-byte chip image. Bytes that are not written are kept from actualBytes,
        /// and byte 127 holds the checksum.
        /// </summary>
        public byte[] GetBytes(byte[] actualBytes)
        {
            byte[] bytes = new byte[128];
            if (actualBytes != null) // Copy current Manifest to array to keep same mechanism and size
            {
                // An actualBytes longer than 128 bytes throws here, because the whole source
                // length is copied into a 128-byte array.
                System.Array.Copy(actualBytes, 0, bytes, 0, actualBytes.Length);
            }

            using (System.IO.MemoryStream msm = new System.IO.MemoryStream(bytes))
            {
                System.IO.BinaryWriter bw = new System.IO.BinaryWriter(msm, System.Text.Encoding.ASCII);
                // MIU ID (2 bytes)
                bw.Write((System.UInt16)this.Id);

                // Serial number length (2 bytes)
                bw.Write((System.UInt16)16);

                // Serial number (10 bytes)
                byte[] serial = new byte[10];
                // A serial number longer than 10 bytes is cut to 10. A shorter one is padded with
                // zero bytes.
                byte[] currentSerial = System.Text.Encoding.ASCII.GetBytes(this.SerialNumber);
                if (currentSerial != null)
                {
                    Int32 minSize = Math.Min(currentSerial.Length, serial.Length);
                    System.Array.Copy(currentSerial, 0, serial, 0, minSize);
                }
                bw.Write(serial, 0, serial.Length);

                // Version (1 byte)
                byte version = 1;
                bw.Write(version);

                // Casing type (1 byte)
                byte casingValue;
                switch (this.Casing)
                {
                    case ModuleCasing.Switch: casingValue = (byte)CasingType.Si; break;
                    case ModuleCasing.Handheld: casingValue = (byte)CasingType.MIUCas1; break;
                    case ModuleCasing.Seda: casingValue = (byte)CasingType.MIUCas2; break;
                    case ModuleCasing.Mainframe: casingValue = (byte)CasingType.MIUCas3; break;
                    case ModuleCasing.OSICAS1: casingValue = (byte)CasingType.OSICAS1; break;
                    default: casingValue = (byte)this.Casing; break;
                }
                bw.Write(casingValue);

                // Model number (2 bytes)
                bw.Write((byte)(this.ModelNumber >> 8));
                // The model number is written big-endian, unlike the little-endian UInt16 values
                // the BinaryWriter writes above.
                bw.Write((byte)(this.ModelNumber));

                // Hardware version (1 byte)
                bw.Write((byte)this.HardwareVersion);

                // Number of slot and ConnectorPosition (1 byte)
                bw.Write((byte)this.NumberOfSlotAndConnectorPositionByte);

                // Required initial power (1 byte)
                bw.Write((byte)this.RequiredInitialPowerByte);

                // Development status (1 byte)
                bw.Write((byte)this.DevelopmentPhase);

                // PM number of channel (1 byte)
                byte numberOfLaser = (byte)this.Lasers.Count;
                // This is the real count, even above 4. Only four laser slots follow, and the
                // reader keeps at most four whatever this says.
                bw.Write(numberOfLaser);

                // Reserved (1 byte)
                byte reseved1 = 0;
                bw.Write(reseved1);

                // Channels (24 bytes)
                LaserManifestCollection laserManifestCollection = this.Lasers;
                // Only 4 modules are permit to be saved in MIU Eeprom and keep at least 1st, 2nd, 3th and last module
                if (this.Lasers.Count > 4)
                {
                    // With more than four lasers, the first three and the last are kept. For
                    // example, lasers 0 to 5 are stored as 0, 1, 2 and 5.
                    laserManifestCollection = new LaserManifestCollection();
                    laserManifestCollection.Add(this.Lasers[0]);
                    laserManifestCollection.Add(this.Lasers[1]);
                    laserManifestCollection.Add(this.Lasers[2]);
                    laserManifestCollection.Add(this.Lasers[this.Lasers.Count - 1]);
                }

                int laserCounter = 0;
                // All four 3-byte slots are always written, with unused ones zeroed, so the family
                // byte always lands at the same offset.
                for (byte i = 0; i < 4; i++)
                {
                    if (laserCounter < numberOfLaser)
                    {
                        // Nominal wavelength (1 byte)
                        WavelengthCode wavelengthCode;
                        switch (laserManifestCollection[i].NominalWavelength) // Convert Nanometer to byte
                        {
                            case 850: wavelengthCode = WavelengthCode.Code850; break;
                            case 1250: wavelengthCode = WavelengthCode.Code1250; break;
                            case 1260: wavelengthCode = WavelengthCode.Code1260; break;
                            case 1270: wavelengthCode = WavelengthCode.Code1270; break;
                            case 1290: wavelengthCode = WavelengthCode.Code1290; break;
                            case 1300: wavelengthCode = WavelengthCode.Code1300; break;
                            case 1310: wavelengthCode = WavelengthCode.Code1310; break;
                            case 1330: wavelengthCode = WavelengthCode.Code1330; break;
                            case 1350: wavelengthCode = WavelengthCode.Code1350; break;
                            case 1370: wavelengthCode = WavelengthCode.Code1370; break;
                            case 1383: wavelengthCode = WavelengthCode.Code1383; break;
                            case 1390: wavelengthCode = WavelengthCode.Code1390; break;
                            case 1410: wavelengthCode = WavelengthCode.Code1410; break;
                            case 1430: wavelengthCode = WavelengthCode.Code1430; break;
                            case 1450: wavelengthCode = WavelengthCode.Code1450; break;
                            case 1470: wavelengthCode = WavelengthCode.Code1470; break;
                            case 1490: wavelengthCode = WavelengthCode.Code1490; break;
                            case 1510: wavelengthCode = WavelengthCode.Code1510; break;
                            case 1530: wavelengthCode = WavelengthCode.Code1530; break;
                            case 1550: wavelengthCode = WavelengthCode.Code1550; break;
                            case 1570: wavelengthCode = WavelengthCode.Code1570; break;
                            case 1590: wavelengthCode = WavelengthCode.Code1590; break;
                            case 1610: wavelengthCode = WavelengthCode.Code1610; break;
                            case 1625: wavelengthCode = WavelengthCode.Code1625; break;
                            case 1650: wavelengthCode = WavelengthCode.Code1650; break;
                            // A wavelength with no code here is written as unknown. The reader
                            // maps no wavelength for that code.
                            default: wavelengthCode = WavelengthCode.CodeUnknown; break;
                        }
                        bw.Write((byte)wavelengthCode);

                        // Fiber code + Tunable + Channel (1 byte)
                        byte fiberCode2 = (byte)laserManifestCollection[i].FiberCode;
                        // The fiber code must fit in bits 0 to 2, which is the 0x07 mask the
                        // reader applies. Bits 6 and 7 carry the flags.
                        fiberCode2 |= (byte)(laserManifestCollection[i].Tunable ? 0x40 : 0); // Bit6
                        fiberCode2 |= (byte)(laserManifestCollection[i].Channel ? 0x80 : 0); // Bit7
                        bw.Write(fiberCode2);

                        // ConnectorType + OutputPortNumber + Filtered (1 byte)
                        byte value = (byte)laserManifestCollection[i].ConnectorType;
                        // Only two bits of the port number are kept, so ports 0 to 3 survive and
                        // port 4 is read back as 0.
                        value |= (byte)((laserManifestCollection[i].OutputPortNumber & 0x03) << 5); // Bit5, Bit6
                        value |= (byte)(laserManifestCollection[i].Filtered ? 0x80 : 0); // Bit7
                        bw.Write(value);

                        laserCounter++;
                    }
                    else // Nothing else to save but spare bytes needed
                    {
                        bw.Write((byte)0); // Nominal wavelength
                        bw.Write((byte)0); // Fiber code
                        bw.Write((byte)0); // ConnectorType + OutputPortNumber
                    }
                }

                // Module family (1 byte)
                bw.Write((byte)this.moduleFamily);

                // Module option (1 byte)
                byte moduleOption = (byte)ModuleManifestOption.SedaAvailable;
                // SedaAvailable is always set. SedaActivated is added unless the option was marked
                // not valid when read.
                moduleOption |= (byte)(this.sedaSoftwareOptionNotValid ? 0 : ModuleManifestOption.SedaActivated);
                bw.Write(moduleOption);

                // Module Sedaboard
                msm.Seek(111, System.IO.SeekOrigin.Begin);
                // The non-standard product number sits at fixed offset 111, apart from the
                // sequential fields, and is big-endian.
                bw.Write((byte)(this.NonStandardProductNumber >> 8));
                bw.Write((byte)(this.NonStandardProductNumber));
            }

            // CheckSum
            if (bytes.Length >= 128)
            {
                byte checkSum = 0;
                // The checksum is the sum of bytes 0 to 126, wrapping modulo 256, stored in byte
                // 127.
                for (int i = 0; i < 127; i++)
                {
                    checkSum += bytes[i];
                }
                bytes[127] = checkSum;
            }
            return bytes;
        }

        /// <summary>
        /// Gets or sets a value indicating whether Seda software option is valid
        /// </summary>
        /// <value>
        /// <b>true</b> if the software option is not valid; otherwise, <b>false</b>.
        /// </value>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [XmlIgnore]
        public bool SedaSoftwareOptionNotValid
        {
            get { return sedaSoftwareOptionNotValid; }
            set { sedaSoftwareOptionNotValid = value; }
        }

        /// <summary>
        /// Trims the option list for this module. The steps run in order, and the last step clears
        /// everything for family G.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void ValidateOptions()
        {
            if (this.SedaRemoved)
            {
                // The index stays at 0 because each RemoveAt shifts the next option down, so this
                // loop empties the whole list.
                for(int i = 0; i < this.OptionsInformation.Options.Count; )
                {
                    this.OptionsInformation.Options.RemoveAt(i);
                }
            }

            if(this.SedaSoftwareOptionNotValid)
            {
                for(int i = 0; i < this.OptionsInformation.Options.Count ; ++i)
                {
                    // Only the first SedaOption found is removed.
                    if(Option.ToTypedOption(this.OptionsInformation.Options[i]) is SedaOption)
                    {
                        this.OptionsInformation.Options.RemoveAt(i);
                        break;
                    }
                }
            }

            // whatever the casing value, set isAdvanced to true to remap
            // otherwise we have to choices:
            // so retrieve from eeprom due to safety reasons
            // or modify existing way of code detection (which might be harmful)
            if (this.Casing == ModuleCasing.Modular)
            {
                for (int i = 0; i < this.OptionsInformation.Options.Count; ++i)
                {
                    SedaOption current = Option.ToTypedOption(this.OptionsInformation.Options[i]) as SedaOption;
                    if (current != null)
                    {
                        current.advanced = true;
                        break;
                    }
                }
            }

            // only case where seda option is useless
            if (this.ModuleFamily == ModuleFamily.G)
            {
                this.OptionsInformation.Options.Clear();
            }
        }

        #endregion

        #region Interops

        /// <summary>
        /// Parses the chip data that starts at the version byte, the same layout GetBytes writes
        /// after its first 4 bytes. It appends lasers to the existing list and then sets the names
        /// by manufacturer.
        /// </summary>
        internal void Fill570Manifest(byte[] eepromAdditionalInformation, Manufacturer manufacturer)
        {
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(eepromAdditionalInformation))
            {
                System.IO.BinaryReader br = new System.IO.BinaryReader(ms, System.Text.Encoding.ASCII);
                // Version number (1 byte)
                br.ReadByte();

                // Module Casing (1 byte)
                byte casingType = br.ReadByte();
                switch (casingType)
                {
                    case (byte)CasingType.Si: this.Casing = ModuleCasing.Switch; break;
                    case (byte)CasingType.MIUCas1: this.Casing = ModuleCasing.Handheld; break;
                    case (byte)CasingType.MIUCas2: this.Casing = ModuleCasing.Seda; break;
                    case (byte)CasingType.MIUCas3: this.Casing = ModuleCasing.Mainframe; break;
                    case (byte)CasingType.CoronaSeda: this.Casing = ModuleCasing.Invalid; break;
                    case (byte)CasingType.OSICAS1:
                    case (byte)CasingType.OSICAS1FullSize: this.Casing = ModuleCasing.OSICAS1; break;
                    default: this.Casing = (ModuleCasing)casingType; break;
                }

                // Module product number (2 bytes)
                this.ModelNumber = br.ReadByte() << 8 | br.ReadByte();

                // Hardware version (1 byte)
                this.HardwareVersion = br.ReadByte();

                // Number of slots and ConnectorPosition (1 byte)
                this.NumberOfSlotAndConnectorPositionByte = br.ReadByte();

                // Required initial power (1 byte)
                this.RequiredInitialPowerByte = br.ReadByte();

                // Stage (1 byte)
                this.DevelopmentPhase = (DevelopmentPhase)br.ReadByte();

                byte numberOfConfiguredChannels = br.ReadByte();
                br.ReadByte(); // reserved

                // CWDM/DWDM Channels (4x2 byte)
                LaserManifest laserManifest;
                int numberOfLaserFound = 0;
                for (int i = 0; i < 4; ++i)
                {
                    laserManifest = new LaserManifest();

                    // Codes that are not listed leave the wavelength at the LaserManifest default.
                    WavelengthCode wavelengthCode = (WavelengthCode)br.ReadByte();
                    switch (wavelengthCode)
                    {
                        case WavelengthCode.Code850: laserManifest.Wavelength = 850d * MetricUnitPrefix.Nano; break;
                        case WavelengthCode.Code1250: laserManifest.Wavelength = 1250d * MetricUnitPrefix.Nano; break;
                        case WavelengthCode.Code1260: laserManifest.Wavelength = 1260d * MetricUnitPrefix.Nano; break;
                        case WavelengthCode.Code1270: laserManifest.Wavelength = 1270d * MetricUnitPrefix.Nano; break;
                        case WavelengthCode.Code1290: laserManifest.Wavelength = 1290d * MetricUnitPrefix.Nano; break;
                        case WavelengthCode.Code1300: laserManifest.Wavelength = 1300d * MetricUnitPrefix.Nano; break;
                        case WavelengthCode.Code1310: laserManifest.Wavelength = 1310d * MetricUnitPrefix.Nano; break;
                        case WavelengthCode.Code1330: laserManifest.Wavelength = 1330d * MetricUnitPrefix.Nano; break;
                        case WavelengthCode.Code1350: laserManifest.Wavelength = 1350d * MetricUnitPrefix.Nano; break;
                        case WavelengthCode.Code1370: laserManifest.Wavelength = 1370d * MetricUnitPrefix.Nano; break;
                        case WavelengthCode.Code1383: laserManifest.Wavelength = 1383d * MetricUnitPrefix.Nano; break;
                        case WavelengthCode.Code1390: laserManifest.Wavelength = 1390d * MetricUnitPrefix.Nano; break;
                        case WavelengthCode.Code1410: laserManifest.Wavelength = 1410d * MetricUnitPrefix.Nano; break;
                        case WavelengthCode.Code1430: laserManifest.Wavelength = 1430d * MetricUnitPrefix.Nano; break;
                        case WavelengthCode.Code1450: laserManifest.Wavelength = 1450d * MetricUnitPrefix.Nano; break;
                        case WavelengthCode.Code1470: laserManifest.Wavelength = 1470d * MetricUnitPrefix.Nano; break;
                        case WavelengthCode.Code1490: laserManifest.Wavelength = 1490d * MetricUnitPrefix.Nano; break;
                        case WavelengthCode.Code1510: laserManifest.Wavelength = 1510d * MetricUnitPrefix.Nano; break;
                        case WavelengthCode.Code1530: laserManifest.Wavelength = 1530d * MetricUnitPrefix.Nano; break;
                        case WavelengthCode.Code1550: laserManifest.Wavelength = 1550d * MetricUnitPrefix.Nano; break;
                        case WavelengthCode.Code1570: laserManifest.Wavelength = 1570d * MetricUnitPrefix.Nano; break;
                        case WavelengthCode.Code1590: laserManifest.Wavelength = 1590d * MetricUnitPrefix.Nano; break;
                        case WavelengthCode.Code1610: laserManifest.Wavelength = 1610d * MetricUnitPrefix.Nano; break;
                        case WavelengthCode.Code1625: laserManifest.Wavelength = 1625d * MetricUnitPrefix.Nano; break;
                        case WavelengthCode.Code1650: laserManifest.Wavelength = 1650d * MetricUnitPrefix.Nano; break;
                    }

                    byte fiberType = br.ReadByte();
                    laserManifest.FiberCode = (FiberCode)(fiberType & 0x07);
                    laserManifest.Tunable = ((fiberType & 0x40) == 0x40);
                    laserManifest.Channel = ((fiberType & 0x80) == 0x80);

                    byte connectorType = br.ReadByte();
                    // Only two bits are read for the connector type, so a writer type above 3
                    // loses its upper bits.
                    laserManifest.ConnectorType = (ConnectorType)(connectorType & 0x03);
                    laserManifest.OutputPortNumber = (connectorType >> 5) & 0x03;
                    laserManifest.Filtered = ((connectorType & 0x80) == 0x80);

                    // All four slots are read so the stream stays aligned, but only the first
                    // numberOfConfiguredChannels of them are kept.
                    if (numberOfLaserFound < numberOfConfiguredChannels)
                    {
                        this.lasers.Add(laserManifest);
                        numberOfLaserFound++;
                    }
                }

                // Module Family
                this.moduleFamily = (ModuleFamily)br.ReadByte();

                // Module option (option is available: ModuleOption.SedaAvailable; option is activated: ModuleOption.SedaActivated)
                byte unitOption = br.ReadByte();
                // Only the raw values 0x02 or 0x03 count as valid. Any other byte, including 0,
                // marks the Seda option not valid.
                this.sedaSoftwareOptionNotValid = !(unitOption == 0x02 || unitOption == 0x03);

                // Module Sedaboard: Re-read NonStandardProduct
                ms.Seek(111, System.IO.SeekOrigin.Begin);
                this.NonStandardProductNumber = (UInt16)(br.ReadByte() << 8 | br.ReadByte());
            }

            if (manufacturer == Manufacturer.Norrazo)
            {
                // For seda at least the naming need change 
                // because based only on Series and stop, not adapted for other usecase
                if (this.Fill570ModuleNameNorrazo() && this.moduleFamily == ModuleFamily.E)
                {
                    // Previous implementation
                    Fill570ModuleNameDorlerex();
                }
            }
            else
            {
                Fill570ModuleNameDorlerex();
            }
        }

        internal void Fill570ModuleNameDorlerex()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            switch (this.Casing)
            {
                case ModuleCasing.Seda:
                    sb.Append("FTB-");
                    break;
                case ModuleCasing.Switch:
                    sb.Append("IQ-");
                    break;
                case ModuleCasing.Handheld:
                    sb.Append("IQS-");
                    break;
                // Any casing not listed gets no prefix, so the name is just "570".
                case ModuleCasing.Invalid: // Means too many lasers for a module to connect to a platform
                case ModuleCasing.OSICAS1:
                    sb.Append("AXS-");
                    break;
            }

            sb.Append("570");

            this.ModelName = sb.ToString();
            this.Name = sb.ToString();
        }

        /// <summary>
        /// Builds the Norrazo model name from the first laser. It always returns false as written.
        /// </summary>
        internal bool Fill570ModuleNameNorrazo()
        {
            bool hasError = false;
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // Norrazo's name is roughly based on wavelength and connector
            if (this.lasers.Count > 0)
            {
                if (this.NonStandardProductNumber == (int)NonStandardProductNorrazo.ST41)
                {
                    sb.Append("1000-ST41"); // NSPN=788 Connector Any STx , Series X ( FIBER LAUNCH)
                }
                else if (this.NonStandardProductNumber == (int)NonStandardProductNorrazo.ST37)
                {
                    sb.Append("1000-ST37"); // NSPN=863 Connector Any STx , Series X ( PON )
                }
                else if (this.NonStandardProductNumber == (int)NonStandardProductNorrazo.SD45)
                {
                    sb.Append("1000-SD45"); // NSPN=865 Connector Any STx , Series X ( FIBER HDR-X HDR150 )
                }
                else if (this.NonStandardProductNumber == (int)NonStandardProductNorrazo.SD40)
                {
                    sb.Append("1000-SD40"); // NSPN=1054 Connector Any STx , Series X ( FIBER HDR-X HDR150 PON )
                }
                else
                {
                    // A connector with no case here leaves ModelName empty.
                    switch (this.lasers[0].ConnectorType)
                    {
                        case ConnectorType.SCUPC:
                            sb.Append("-EI");
                            break;
                        case ConnectorType.SCUPC45:
                            sb.Append("-EA");
                            break;
                    }
                }
                this.ModelName = sb.ToString();

                // After ModelName is set, the builder is reused, so Name becomes "SEDA " with a
                // trailing space when lasers exist.
                sb.Length = 0;
                sb.Append("SEDA ");
                
            }
            else
            {
                sb.Append("SEDA");
                this.ModelName = sb.ToString();            
            }
            this.Name = sb.ToString();
            return hasError;
        }

        #endregion
    }
}
